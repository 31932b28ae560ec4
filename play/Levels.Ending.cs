// The host's setups of the levels after a game (GameEnd, GameEndFinal) and of the fighter guide (Fighters).
using UnityEngine;

public static partial class Levels
{
    static GameObject FadingCamera()
    {
        GameObject camera = Obj("Main Camera", null, typeof(Camera), typeof(CameraFade));
        camera.tag = "MainCamera";
        Art(camera);
        return camera;
    }

    static ParticleEmitter Emitter(string name, GameObject parent) { return Obj(name, parent).AddComponent<ParticleEmitter>(); }

    /// <summary>GameEnd: the formation flying home (a cleared mission) or the falling bomber, and the story text.</summary>
    static void GameEnd()
    {
        GameObject camera = FadingCamera();
        EndingScene scene = Obj("EndingScene", null, typeof(EndingScene)).GetComponent<EndingScene>();
        scene.oCamera = camera.GetComponent<Camera>();
        scene.oOurForce = Obj("OurForce", null);
        for (int i = 0; i < 5; i++)
        {
            EndSceneOurForces b17 = Obj("B17_" + i, scene.oOurForce, typeof(EndSceneOurForces)).GetComponent<EndSceneOurForces>();
            b17.oExplosion = Emitter("Explosion", b17.gameObject);
            for (int p = 0; p < 4; p++) b17.oPropellerSmoke[p] = Emitter("PropellerSmoke" + p, b17.gameObject);
            scene.oOurForces[i] = b17.gameObject;
        }
        scene.oFailed = Obj("Failed", null, typeof(Rigidbody));
        Art(scene.gameObject);
    }

    /// <summary>GameEndFinal: the Haunebu flying off with the final text.</summary>
    static void GameEndFinal()
    {
        FadingCamera();
        Art(Obj("Haunebu", null, typeof(HaunebuInEndingScene)));
    }

    /// <summary>Fighters: the guide's page script and the fighter models it shows.</summary>
    static void Fighters()
    {
        HelpFighters guide = Obj("HelpFighters", null, typeof(HelpFighters)).GetComponent<HelpFighters>();
        foreach (string model in new[] { "oBF109Normal", "oBF109Boss", "oFW190Normal", "oFW190Boss", "oTA152Normal", "oTA152Boss", "oME262ENormal", "oME262EBoss", "oBF110G" })
            Set(guide, model, Obj(model.Substring(1), null));
        Art(guide.gameObject);
    }
}

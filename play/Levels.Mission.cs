// The host's setup of the game levels (MissionCreate; SurvivalMode and TrainingMode share its builders): the
// game system, our formation, the HUD under PlayerGUI, the item manager, the HUD sprites, and the prefabs the
// Create* scripts instantiate, kept inactive as templates.
using System;
using System.Reflection;
using UnityEngine;

public static partial class Levels
{
    /// <summary>Art the scene assigns in the inspector: each unset texture, sound, font or material of the
    /// game's components gets a blank placeholder named after the field.</summary>
    static void Art(GameObject go)
    {
        // Covers only the components on go itself and not its children, which is why each setup
        // calls it on every object it builds. Components whose type is in the UnityEngine
        // namespace are passed over, so only the game's scripts are filled. Fields that are
        // already set keep their values, so a second call on the same object changes nothing that
        // is already set.
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c.GetType().Namespace == "UnityEngine") continue;
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // An array field is judged by its element type, so a Texture2D[] counts as a
                // texture field. Only public instance fields of type Texture or a subtype,
                // AudioClip, Font or Material are filled.
                Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
                if (!(typeof(Texture).IsAssignableFrom(t) || t == typeof(AudioClip) || t == typeof(Font) || t == typeof(Material))) continue;
                if (f.FieldType.IsArray)
                {
                    // A null array stays null. Only the null slots of an existing array are
                    // filled, each named after the field plus its index: a three-slot array
                    // "icons" gets icons0, icons1 and icons2.
                    if (f.GetValue(c) is Array a)
                        for (int i = 0; i < a.Length; i++)
                            if (a.GetValue(i) == null) a.SetValue(Placeholder(t, f.Name + i), i);
                }
                else if (f.GetValue(c) == null) f.SetValue(c, Placeholder(t, f.Name));
            }
        }
    }

    static UnityEngine.Object Placeholder(Type t, string name)
    {
        // A field typed as plain Texture gets a Texture2D. Every other type is created through its
        // parameterless constructor.
        if (t == typeof(Texture)) t = typeof(Texture2D);
        UnityEngine.Object o = (UnityEngine.Object)Activator.CreateInstance(t);
        o.name = name;
        return o;
    }

    /// <summary>A HUD element: a GUITexture at a pixel rect from the bottom left, or a GUIText at a screen point.</summary>
    static GameObject HudTexture(string name, GameObject parent, Rect inset, params Type[] components)
    {
        GameObject go = Obj(name, parent);
        // The object sits at its parent's origin; where it shows on screen comes from the pixel
        // inset alone.
        go.transform.localPosition = Vector3.zero;
        GUITexture t = go.AddComponent<GUITexture>();
        t.pixelInset = inset;
        // GUITexture is in the UnityEngine namespace, which Art passes over, so its texture is set
        // here by hand. Art then fills the game components added on the next line.
        t.texture = (Texture)Placeholder(typeof(Texture2D), name);
        foreach (Type c in components) go.AddComponent(c);
        Art(go);
        return go;
    }

    static GameObject HudText(string name, GameObject parent, float x, float y, params Type[] components)
    {
        GameObject go = Obj(name, parent);
        // GUIText places itself by the x and y of its position as fractions of the screen. (0.5,
        // 0.75) is centred across and three quarters of the way up.
        go.transform.position = new Vector3(x, y, 0);
        go.AddComponent<GUIText>();
        foreach (Type c in components) go.AddComponent(c);
        Art(go);
        return go;
    }

    static T Add<T>(GameObject go) where T : Component
    {
        // Art runs after the add, so the new component's art fields are filled along with any
        // still-unset fields on the object's other game components.
        T c = go.AddComponent<T>();
        Art(go);
        return c;
    }

    /// <summary>A muzzle flash: a renderer with the two materials the gun scripts set.</summary>
    static Renderer Flash(string name, GameObject parent)
    {
        Renderer r = Obj(name, parent).AddComponent<Renderer>();
        // Each flash gets its own two new materials, so no two flashes share one.
        r.materials = new[] { new Material(), new Material() };
        return r;
    }

    static GameObject Explosion(string name)
    {
        // Every call makes a new prefab even for a name already used, so each owner holds its own
        // explosion template.
        GameObject go = Obj(name, null, typeof(TimedObjectDestructor));
        return Engine.Prefab(go);
    }

    static GameObject Bullet(string name, Type mover, float radius)
    {
        GameObject go = Obj(name, null, mover, typeof(TimedObjectDestructor));
        go.layer = 8;   // bullets pass through each other (GameSystem ignores 8 against 8)
        go.GetComponent<TimedObjectDestructor>().timeOut = 3;
        SphereCollider body = go.AddComponent<SphereCollider>();
        // A trigger, so bullets register hits without pushing what they strike.
        body.isTrigger = true;
        body.radius = radius;
        // The type test also matches subclasses of Projectile. A match gets the sphere as its body
        // and a BulletHit explosion prefab of its own, so such a bullet brings a second prefab
        // with it.
        if (go.GetComponent<Projectile>() is Projectile p) { p.bodyCollider = body; p.explosion = Explosion("BulletHit").transform; }
        return Engine.Prefab(go);
    }

    /// <summary>
    /// The order matters: index i here, the i-th gunPos flag name and the i-th switching field all
    /// name the same station, and indices 2 and up get twin guns.
    /// </summary>
    static readonly string[] stations = { "Pos1_Bombardier", "Pos2_Mate", "Pos3_TopTurret", "Pos4_Radio", "Pos5_Ballturret", "Pos6_BodyLeft", "Pos7_BodyRight", "Pos8_Backturret" };

    /// <summary>A B-17: propellers, the allies' turret guns; the player's also has its eight gun stations.</summary>
    static GameObject Bomber(string name, string tag, bool player)
    {
        // Ally and player bombers share the propellers, turret guns and flashes; only the player's
        // goes on to the gun stations.
        GameObject b17 = Obj(name, null, typeof(PropellerControl), typeof(OurForcesLauncher));
        b17.tag = tag;
        PropellerControl propellers = b17.GetComponent<PropellerControl>();
        propellers.isPlayer = player;
        // The explosion is a child of the bomber, while the final explosion is a separate prefab.
        propellers.explosion = Obj("Explosion", b17);
        propellers.finalExplosion = Explosion("FinalExplosion");
        propellers.oPropeller = new Transform[4];
        for (int i = 0; i < 4; i++) propellers.oPropeller[i] = Obj("Propeller" + i, b17, typeof(Propeller)).transform;
        OurForcesLauncher turrets = b17.GetComponent<OurForcesLauncher>();
        turrets.oTopTurret = Obj("TopTurret", b17).transform;
        turrets.oBallTurret = Obj("BallTurret", b17).transform;
        turrets.oTailTurret = Obj("TailTurret", b17).transform;
        // Ally turrets fire Projectile_Enemy bullets of radius 0.5, like the fighters, while the
        // player's guns use Projectile with radius 1.
        turrets.projectile = Bullet("AllyBullet", typeof(Projectile_Enemy), 0.5f).transform;
        turrets.topLeft = Flash("TopLeft", b17); turrets.topRight = Flash("TopRight", b17);
        turrets.ballLeft = Flash("BallLeft", b17); turrets.ballRight = Flash("BallRight", b17);
        turrets.tailLeft = Flash("TailLeft", b17); turrets.tailRight = Flash("TailRight", b17);
        Art(b17);
        // An ally bomber is finished here, with no control object or stations.
        if (!player) return Engine.Prefab(b17);

        GameObject control = Obj("PlayerControl", b17, typeof(SwitchingPosition));
        SwitchingPosition switching = control.GetComponent<SwitchingPosition>();
        // One bullet prefab serves all eight stations and both barrels of each.
        GameObject playerBullet = Bullet("Bullet", typeof(Projectile), 1f);
        GameObject[] gunners = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            GameObject station = Obj(stations[i], control);
            GameObject gunner = gunners[i] = Obj("Player", station, typeof(PlayerControl), typeof(PlayerTiltControl));
            PlayerTiltControl tilt = gunner.GetComponent<PlayerTiltControl>();
            // Exactly one gun-position flag is turned on per gunner, picked by index from names
            // listed in the same order as the stations.
            typeof(PlayerTiltControl).GetField(new[] { "gunPosBombardier", "gunPosMate", "gunPosTopTurret", "gunPosRadio", "gunPosBallTurret", "gunPosBodyLeft", "gunPosBodyRight", "gunPosBackTurret" }[i]).SetValue(tilt, true);
            GameObject camera = Obj("Camera", gunner, typeof(Camera), typeof(DrawCameraAngles));
            // Every station camera carries the MainCamera tag.
            camera.tag = "MainCamera";
            tilt.cameraPivot = camera.transform;
            tilt.topTurret = gunner.transform;
            GameObject gun = Obj("Gun", camera);
            GameObject launcher = Obj("Launcher", gun, typeof(GunLauncher));
            GunLauncher left = launcher.GetComponent<GunLauncher>();
            left.projectile = playerBullet;
            left.basicFlash = Flash("Flash", launcher);
            left.API99Flash = Flash("FlashAPI99", launcher);
            left.API108Flash = Flash("FlashAPI108", launcher);
            // Twin guns (all but the bombardier's and the mate's) fire the second barrel through GunLauncherChild.
            if (i >= 2)
            {
                left.twoGuns = true;
                GunLauncherChild right = Obj("LauncherRight", gun, typeof(GunLauncherChild)).GetComponent<GunLauncherChild>();
                right.projectile = playerBullet.transform;
                // The right barrel is tied to the left launcher's object through oParentGun.
                right.oParentGun = launcher;
                right.basicFlash = Flash("Flash", right.gameObject);
                right.API99Flash = Flash("FlashAPI99", right.gameObject);
                right.API108Flash = Flash("FlashAPI108", right.gameObject);
                Art(right.gameObject);
            }
            // Art runs on each object separately because it does not reach children.
            Art(gunner); Art(camera); Art(launcher);
        }
        // Assigned in station order, from index 0 the bombardier through index 7 the back turret.
        switching.oBombardier = gunners[0]; switching.oMate = gunners[1]; switching.oTopTurret = gunners[2]; switching.oRadio = gunners[3];
        switching.oBallTurret = gunners[4]; switching.oBodyLeft = gunners[5]; switching.oBodyRight = gunners[6]; switching.oBackTurret = gunners[7];
        Art(control);
        return Engine.Prefab(b17);
    }

    /// <summary>A fighter: its model, the wreck that falls when it is shot down, its guns and a hit sphere.</summary>
    static GameObject Fighter(string name, string type, bool boss)
    {
        // Each fighter prefab carries its own bullet, explosion and missile templates, so no two
        // fighters share them.
        GameObject fighter = Obj(name, null, typeof(EachFighterFlight), typeof(DrawArrowForEachFighters));
        SphereCollider hit = fighter.AddComponent<SphereCollider>();
        // A solid sphere of radius 3, unlike the trigger spheres of bullets.
        hit.radius = 3;
        EachFighterFlight flight = fighter.GetComponent<EachFighterFlight>();
        // The type string picks the flag by name: "BF109G" sets isBF109G.
        typeof(EachFighterFlight).GetField("is" + type).SetValue(flight, true);
        // isNormal and isBoss are always set opposite to each other.
        flight.isNormal = !boss;
        flight.isBoss = boss;
        flight.oFighter = Obj("Model", fighter, typeof(Animation));
        // The wreck is a child of the fighter, with its own falling script and rigidbody.
        flight.oDestroyed = Obj("Destroyed", fighter, typeof(FallingFighter), typeof(Rigidbody));
        flight.oDestroyed.GetComponent<FallingFighter>().explosion = Explosion("Explosion");
        Art(flight.oDestroyed);
        flight.oFighterExplosion = Explosion("FighterExplosion").transform;
        flight.explosion = Explosion("HitExplosion").transform;
        flight.smoke = Explosion("Smoke").transform;
        flight.projectile = Bullet("EnemyBullet", typeof(Projectile_Enemy), 0.5f);
        FighterGunLauncher guns = Obj("Guns", fighter, typeof(FighterGunLauncher)).GetComponent<FighterGunLauncher>();
        guns.leftLauncher = Obj("Left", guns.gameObject).transform;
        guns.rightLauncher = Obj("Right", guns.gameObject).transform;
        guns.missileLauncher = Obj("Missile", guns.gameObject).transform;
        guns.leftMuzzleFlash = Flash("LeftFlash", guns.gameObject);
        guns.rightMuzzleFlash = Flash("RightFlash", guns.gameObject);
        // The guns fire the same bullet prefab that the flight script holds.
        guns.projectile = flight.projectile.transform;
        GameObject missile = Obj("ME262Missile", null, typeof(ME262Missile));
        missile.GetComponent<ME262Missile>().explosion = Explosion("MissileExplosion");
        Art(missile);
        guns.missile = Engine.Prefab(missile).transform;
        Art(guns.gameObject);
        Art(fighter);
        return Engine.Prefab(fighter);
    }

    /// <summary>What the mission, survival and training levels share: the game system with its Create* script,
    /// the HUD sprites, our formation's parent, the HUD and the item manager.</summary>
    static void GameLevel(Type gameSystemType, Type creatorType)
    {
        Obj("MobclixViewer", null, typeof(MobclixViewer));
        GameObject ui = Obj("UI", null);
        UIToolkit sprites = Obj("UIToolKit_Sprites", ui, typeof(UIToolkit)).GetComponent<UIToolkit>();
        UIToolkit fonts = Obj("UIToolKit_Fonts", ui, typeof(UIToolkit)).GetComponent<UIToolkit>();

        // The game system and its Create* script share one object tagged GameSystem; both types
        // come from the calling level.
        GameObject system = Obj("GameSystem", null, gameSystemType, creatorType);
        system.tag = "GameSystem";
        // The time and kill counts are children of the game system, placed near the top of the
        // screen.
        HudText("ShowTime", system, 0.1f, 0.95f);
        HudText("ShowKillNum", system, 0.55f, 0.95f);

        GameObject player = Obj("Player", null, typeof(OurForces), typeof(Waypoints));
        GameObject startPos = Obj("StartPos", player);

        GameObject gui = Obj("PlayerGUI", null);
        // HUD objects are children of PlayerGUI, and texture insets count pixels from the bottom
        // left.
        HudText("SwitchingPosition", gui, 0.02f, 0.85f, typeof(SwitchingButton));
        HudTexture("SwitchingPosition_ButtonTexture", gui, new Rect(0, 230, 60, 60));
        HudTexture("TouchPad_Shoot", gui, new Rect(370, 10, 100, 100), typeof(Joystick));
        GameObject bolt = HudTexture("TouchPad_Bolt", gui, new Rect(10, 10, 80, 80), typeof(Joystick));
        HudTexture("TouchPad_Move", gui, new Rect(120, 10, 100, 100), typeof(JoystickRotate));
        // The moving bolt is given the bolt touch pad's GUITexture.
        HudTexture("MovingBolt", gui, new Rect(10, 10, 40, 40), typeof(MovingBoltGUI)).GetComponent<MovingBoltGUI>().touchPad = bolt.guiTexture;
        Obj("WarningWindow", gui, typeof(InGameWarningMsg));
        GameObject telescope = HudTexture("Item_Telescope", gui, new Rect(200, 250, 80, 30));
        GameObject briefing = HudText("AutoBriefingText", gui, 0.5f, 0.75f, typeof(HideBriefing));
        // Both Haunebu health bars start hidden.
        HudTexture("HaunebuHealthBar", gui, new Rect(140, 290, 200, 10)).guiTexture.enabled = false;
        HudTexture("HaunebuHealthBar_Red", gui, new Rect(140, 290, 200, 10)).guiTexture.enabled = false;
        GameObject jammingText = HudText("GunJammingText", gui, 0.5f, 0.3f);
        jammingText.GetComponent<GUIText>().text = "Gun jammed! Tap the bolt.";
        GameObject available = HudTexture("GunAvailable", gui, new Rect(20, 100, 40, 40));
        GunJammingTexture jamming = HudTexture("GunJamming", gui, new Rect(20, 100, 40, 40), typeof(GunJammingTexture)).GetComponent<GunJammingTexture>();
        // The jam indicator shares the GunAvailable rect and is linked both to that texture and to
        // the jam text.
        jamming.uiGunAvailable = available.guiTexture;
        jamming.uiGunJamming = jammingText.GetComponent<GUIText>();
        HudTexture("GunTemperature", gui, new Rect(0, 0, 480, 320), typeof(GunTemperatureUpdate));
        HudTexture("CrossHair", gui, new Rect(215, 135, 50, 50), typeof(CrossHair));
        GameObject hp = HudTexture("HPBar", gui, new Rect(10, 300, 100, 10));
        OurForces ourForces = player.GetComponent<OurForces>();
        // The same HP bar texture goes to OurForces here and to the item manager below.
        ourForces.oHealthBarImg = hp.guiTexture;
        ourForces.bloodTexture = HudTexture("Blood", gui, new Rect(0, 0, 480, 320)).guiTexture;
        // Three bullet marks spaced 100 pixels apart: x 100, 200 and 300, all at y 150.
        for (int i = 0; i < 3; i++) ourForces.bulletMarks[i] = HudTexture("BulletMark" + i, gui, new Rect(100 + 100 * i, 150, 60, 60)).guiTexture;
        Art(player);

        GameObject items = Obj("ItemManager", null, typeof(WelriNorItemManager));
        WelriNorItemManager itemManager = items.GetComponent<WelriNorItemManager>();
        itemManager.bulletLeftText = HudText("BulletsLeft", gui, 0.9f, 0.1f).GetComponent<GUIText>();
        itemManager.bulletTypeGUITexture = HudTexture("BulletType", gui, new Rect(400, 40, 30, 30)).guiTexture;
        itemManager.pinupGirlTexture = HudTexture("PinupGirl", gui, new Rect(440, 250, 40, 60)).guiTexture;
        itemManager.pinupGirlUpgradeTexture = HudTexture("PinupGirlUpgrade", gui, new Rect(440, 250, 40, 60)).guiTexture;
        itemManager.pinupGirlText = HudText("PinupGirlText", gui, 0.9f, 0.75f).GetComponent<GUIText>();
        itemManager.hpBarTexture = hp.guiTexture;
        itemManager.amuletTexture = HudTexture("Amulet", gui, new Rect(440, 200, 30, 30)).guiTexture;
        itemManager.itemOilGUITexture = HudTexture("ItemOil", gui, new Rect(400, 200, 30, 30)).guiTexture;
        itemManager.itemOilGUIText = HudText("ItemOilText", gui, 0.85f, 0.6f).GetComponent<GUIText>();
        itemManager.getItems = HudTexture("GetItems", gui, new Rect(200, 140, 80, 40)).guiTexture;
        Art(items);

        // Art fills the system's art fields, then SystemFields sets the scene links by name.
        Art(system);
        SystemFields(system.GetComponent(gameSystemType), sprites, fonts, player, startPos, briefing, telescope, items);

        Component creator = system.GetComponent(creatorType);
        // Set works by field name and silently skips a field the creator lacks, so each creator
        // gets only the prefabs it declares.
        Set(creator, "player_current", Bomber("B17_Player", "FormPlayer", true));
        Set(creator, "player_ally", Bomber("B17_Ally", "FormAlly", false));
        GameObject form = Obj("FighterForm", null, typeof(FighterForm));
        Art(form);
        Set(creator, "fighterform", Engine.Prefab(form));
        // Names and types pair by index. For i = 0, fields bf109 and bf109_boss get fighters with
        // the BF109G flag, the first normal and the second a boss, giving ten fighter prefabs in
        // all.
        string[] names = { "bf109", "fw190d", "ta152", "me262", "bf110g" };
        string[] types = { "BF109G", "FW190D", "TA152", "ME262E", "BF110G" };
        for (int i = 0; i < names.Length; i++)
        {
            Set(creator, names[i], Fighter(names[i], types[i], false));
            Set(creator, names[i] + "_boss", Fighter(names[i] + "_boss", types[i], true));
        }
        Set(creator, "haunebu", Haunebu());
        Material[] skybox = new Material[5];
        // Five blank skybox materials, named Skybox0 to Skybox4.
        for (int i = 0; i < 5; i++) skybox[i] = (Material)Placeholder(typeof(Material), "Skybox" + i);
        Set(creator, "skybox", skybox);
    }

    /// <summary>An inspector field, where the script has it (the three game systems differ a little).</summary>
    static void Set(Component c, string field, object value) { c.GetType().GetField(field)?.SetValue(c, value); }

    /// <summary>The game system's inspector fields (the same names on GameSystem, GameSystemSurvival and GameSystemTraining).</summary>
    static void SystemFields(Component system, UIToolkit sprites, UIToolkit fonts, GameObject player, GameObject startPos, GameObject briefing, GameObject telescope, GameObject items)
    {
        Set(system, "UIToolkit_Sprites", sprites);
        Set(system, "UIToolkit_Fonts", fonts);
        Set(system, "oOurForces", player);
        // oStartPos and itemManager receive transforms, while oOurForces receives the object
        // itself.
        Set(system, "oStartPos", startPos.transform);
        Set(system, "autoBriefingText", briefing.GetComponent<GUIText>());
        Set(system, "itemTelescope", telescope.guiTexture);
        Set(system, "itemManager", items.transform);
    }

    static GameObject Haunebu()
    {
        GameObject haunebu = Obj("Haunebu", null, typeof(HaunebuFlight), typeof(HaunebuLauncher), typeof(DrawArrowForEachFighters));
        haunebu.AddComponent<Rigidbody>().useGravity = false;   // HaunebuFlight flies it by its velocity
        SphereCollider hit = haunebu.AddComponent<SphereCollider>();
        // Its hit sphere has radius 15, against a fighter's 3.
        hit.radius = 15;
        HaunebuFlight flight = haunebu.GetComponent<HaunebuFlight>();
        flight.oExplosion = Explosion("HaunebuExplosion").transform;
        flight.smoke = Explosion("HaunebuSmoke").transform;
        HaunebuLauncher guns = haunebu.GetComponent<HaunebuLauncher>();
        // The number of flashes comes from the muzzleFlash array the script already holds; each
        // slot gets a new flash.
        for (int i = 0; i < guns.muzzleFlash.Length; i++) guns.muzzleFlash[i] = Flash("MuzzleFlash" + i, haunebu);
        Art(haunebu);
        return Engine.Prefab(haunebu);
    }

    /// <summary>
    /// The three game levels differ only in the game system type and the Create* type passed to
    /// GameLevel.
    /// </summary>
    static void MissionLevel() { GameLevel(typeof(GameSystem), typeof(CreateMission)); }
    static void SurvivalLevel() { GameLevel(typeof(GameSystemSurvival), typeof(CreateSurvival)); }
    static void TrainingLevel() { GameLevel(typeof(GameSystemTraining), typeof(CreateTraining)); }
}

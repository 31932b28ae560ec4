using System.Collections;
using UnityEngine;

public class EndSceneOurForces : MonoBehaviour {

	public ParticleEmitter oExplosion;
	public ParticleEmitter[] oPropellerSmoke = new ParticleEmitter[4];

	public void Start () {

		// The emitter begins disabled whether or not explosions run.
		oExplosion.enabled = false;

		// Explosions run only when health is below 40% of perfect health. For example, with a
		// perfect health of 100, a health of 39 triggers them and 40 does not.
		if (GlobalData.gPlayerHealth < GlobalData.gPlayerPerfectHealth * 0.4f) {
			StartCoroutine(ExplosionEffect());
		}
	}
	
	public IEnumerator ExplosionEffect () {
		// The loop draws one coin per frame: a hit shows the explosion, a miss hides it. Each hit
		// raises gEndingSceneTotal and rerolls the smoke, so from a starting value of 0 the loop
		// stops after two hits.
		while(GlobalData.gEndingSceneTotal <= 1)
		{
			// The integer Random.Range excludes its upper bound, so this yields only 0 or 1.
			int randomExplosion = UnityEngine.Random.Range(0, 2);
			if (randomExplosion == 0)
				oExplosion.enabled = false;
			else if (randomExplosion == 1) {
				oExplosion.enabled = true;
				GlobalData.gEndingSceneTotal++;
				PropellerSmokeEffect();
			}
			else
				Debug.LogError("error");

			yield return null;
		}
	}

	public void PropellerSmokeEffect () {

		for (int i = 0; i < oPropellerSmoke.Length; i++) {
			// Each propeller flips its own coin, so any mix of the four smoke emitters can end up
			// on.
			int propellerSmokeRandom = Random.Range(0, 2);
			if (propellerSmokeRandom == 0)
				oPropellerSmoke[i].enabled = false;
			else if (propellerSmokeRandom == 1)
				oPropellerSmoke[i].enabled = true;
			else
				Debug.LogError("error");
		}
	}

	public void Main () {
	}
}

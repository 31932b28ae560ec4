/*
 * Static helpers that read PlayerData upgrade flags. Owned damage and armor upgrades multiply the
 * value by 1.2, so 50 becomes 60. The pinup flag is stored in GlobalData as 1 or 0.
 */
using UnityEngine;

public class ItemUpgrade : MonoBehaviour {

	public static bool CheckUpgradeBulletsBox() {
		if (PlayerData.GetUpgradeBulletBoxStatus()) return true;
		else return false;
	}

	public static float CheckUpgradeBulletsDamage(float damage) {
		if (PlayerData.GetUpgradeBulletDamageStatus()) {
			damage *= 1.2f;
			return damage;
		}
		else {
			return damage;
		}
	}

	public static float CheckUpgradeArmor(float health) {
		if (PlayerData.GetUpgradeArmorStatus()) {
			health *= 1.2f;
			return health;
		}
		else {
			return health;
		}
	}

	public static void CheckUpgradePinup() {
		if (PlayerData.GetUpgradePinupStatus())
			GlobalData.gItemUpgradePinupStat = 1;
		else
			GlobalData.gItemUpgradePinupStat = 0;
	}

	public void Main () {
	}
}

using UnityEngine;

/// <summary>
/// The two unlock purchases. Each asks the store and unlocks only on a paid answer.
/// </summary>
public class IAPManager : MonoBehaviour {

	public WeaponData weaponData;

	/// <summary>
	/// Sets "level1" to "level29", the flags that open levels 2 to 30 and hide their locks.
	/// </summary>
	public void PurchaseUnlockLevels () {
		if (!Billing.Store.Purchase ("unlock_levels")) {
			Debug.Log ("The level unlock purchase did not go through.");
			return;
		}
		for (int i = 1; i <= 29; i++) {
			PlayerPrefs.SetInt ("level" + i, 1);
		}
	}

	public void PurchaseUnlockWeapons () {
		if (!Billing.Store.Purchase ("unlock_weapons")) {
			Debug.Log ("The weapon unlock purchase did not go through.");
			return;
		}
		weaponData.UnlockAllWeapons ();
	}
}

/*
 * Runs a weapon shop screen in Unity: the player buys rifles and snipers with saved cash or gold,
 * equips them into two loadout slots, opens upgrade and currency panels, and buys item packages.
 * All persistent state lives in PlayerPrefs integer keys. Balances are stored under "cash" and
 * "gold", ownership under flags such as "rifle3" or "sniper4", and the loadout as weapon ids under
 * "PrimaryWeapon" and "SecondaryWeapon", with ids 1–5 for rifles and 6–10 for snipers. Button
 * handlers mostly write those keys and toggle a few objects. Start, and then Update on every
 * frame, rebuild the buy, upgrade and equip buttons and the balance labels from the keys, so a key
 * written anywhere shows on screen by the next frame. Start must run before any handler, because
 * it finds the camera whose AudioSource plays every sound.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class WeaponController : MonoBehaviour {

	/// <summary>
	/// main1, main2 and mainS are restored together by OnBackBuy when the shop is left for the main
	/// menu.
	/// </summary>
	public GameObject main1,main2,weaponUpgrade;
	public GameObject rifles,snipers,packages,RupgradePanel,weaponBuyPanel;
	public GameObject rifles1,sniper1,packages1;
	public GameObject rifles2,sniper2,packages2;
	/// <summary>
	/// Currency panels opened by their own buttons and also by any purchase the balance cannot
	/// cover: cashPanel for cash prices and goldPanel for gold prices.
	/// </summary>
	public GameObject cashPanel,goldPanel,energyPanel;
	/// <summary>
	/// Entries 0 to 3 of rifleBuy and sniperBuy are the buy buttons for the second through fifth
	/// weapon of each kind. The first rifle and first sniper are never bought here, so neither has
	/// an entry.
	/// </summary>
	public GameObject[] rifleBuy, sniperBuy, rewardPanel;
	/// <summary>
	/// The upgrade arrays share the 0–3 layout of the buy arrays, but the equip pairs run 0 to 4,
	/// one per weapon. For rifle n, index n-1 holds the clickable Equip button and the Equiped
	/// marker shown when id n sits in either loadout slot. For example, rifle3 uses rifleBuy[1] but
	/// rifleEquip[2].
	/// </summary>
	public GameObject[] rifleUpgrade, sniperUpgrade,rifleEquip,rifleEquiped,sniperEquip,sniperEquiped;
	int rifleNumber,sniperNumber;
	public AudioClip clickSound,bonusSound;
	/// <summary>
	/// cam is assigned in Start by a tag lookup, which replaces any Inspector value; every click
	/// and bonus sound goes through its AudioSource.
	/// </summary>
	public GameObject cam,rewardedPanel,fresher,elite,particles,mainS,fullEne,missionSelection;
	public Text cash, gold, energy;
	/// <summary>
	/// Scratch copy of one loadout key, read at the top of each equip handler. It is overwritten
	/// before every use, so no value carries from one call to the next.
	/// </summary>
	int primaryNum;

	/// <summary>
	/// Brings the shop in line with saved progress before the first frame: balance labels first,
	/// then for each weapon which of its buy or upgrade buttons shows and whether it reads as
	/// equipped. A missing PlayerPrefs key reads as 0, so on a fresh save no weapon shows as
	/// equipped, because 0 is not a weapon id. Update repeats every one of these checks, so both
	/// copies must be changed together.
	/// </summary>
	void Start () {
		cam=GameObject.FindGameObjectWithTag ("MainCamera");

		// Labels show the raw integer balance with no formatting, e.g. 1500 rather than 1,500.
		cash.text=PlayerPrefs.GetInt ("cash").ToString();
		gold.text=PlayerPrefs.GetInt ("gold").ToString();

		// The first rifle (id 1) and first sniper (id 6) have no ownership flag, so their equip
		// pair is always set. Either loadout slot holding the id marks the weapon as equipped.
		if (PlayerPrefs.GetInt ("PrimaryWeapon") == 1 || PlayerPrefs.GetInt ("SecondaryWeapon") == 1) {
			rifleEquip[0].SetActive (false);
			rifleEquiped[0].SetActive (true);
		} else {
			rifleEquip[0].SetActive (true);
			rifleEquiped[0].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("PrimaryWeapon") == 6 || PlayerPrefs.GetInt ("SecondaryWeapon") == 6) {
			sniperEquip[0].SetActive (false);
			sniperEquiped[0].SetActive (true);
		} else {
			sniperEquip[0].SetActive (true);
			sniperEquiped[0].SetActive (false);
		}
		// rifles
		if (PlayerPrefs.GetInt ("rifle2") == 1) {
			// Owning rifle2 swaps its buy button for the upgrade button at index 0, one below its
			// equip index 1. Unowned weapons are skipped entirely, so their equip objects keep
			// whatever state the scene gave them.
			rifleBuy [0].SetActive (false);
			rifleUpgrade [0].SetActive (true);

			if (PlayerPrefs.GetInt ("PrimaryWeapon") == 2 || PlayerPrefs.GetInt ("SecondaryWeapon") == 2) {
				rifleEquip[1].SetActive (false);
				rifleEquiped[1].SetActive (true);
			} else {
				rifleEquip[1].SetActive (true);
				rifleEquiped[1].SetActive (false);
			}

		}
		if (PlayerPrefs.GetInt ("rifle3") == 1) {
			rifleBuy [1].SetActive (false);
			rifleUpgrade [1].SetActive (true);

			if (PlayerPrefs.GetInt ("PrimaryWeapon") == 3 || PlayerPrefs.GetInt ("SecondaryWeapon") == 3) {
				rifleEquip[2].SetActive (false);
				rifleEquiped[2].SetActive (true);
			} else {
				rifleEquip[2].SetActive (true);
				rifleEquiped[2].SetActive (false);
			}

		}
		if (PlayerPrefs.GetInt ("rifle4") == 1) {
			rifleBuy [2].SetActive (false);
			rifleUpgrade [2].SetActive (true);


			if (PlayerPrefs.GetInt ("PrimaryWeapon") == 4 || PlayerPrefs.GetInt ("SecondaryWeapon") == 4) {
				rifleEquip[3].SetActive (false);
				rifleEquiped[3].SetActive (true);
			} else {
				rifleEquip[3].SetActive (true);
				rifleEquiped[3].SetActive (false);
			}

		}
		if (PlayerPrefs.GetInt ("rifle5") == 1) {
			rifleBuy [3].SetActive (false);
			rifleUpgrade [3].SetActive (true);

			if (PlayerPrefs.GetInt ("PrimaryWeapon") == 5 || PlayerPrefs.GetInt ("SecondaryWeapon") == 5) {
				rifleEquip[4].SetActive (false);
				rifleEquiped[4].SetActive (true);
			} else {
				rifleEquip[4].SetActive (true);
				rifleEquiped[4].SetActive (false);
			}

		}
		// snipers

		if (PlayerPrefs.GetInt ("sniper2") == 1) {
			// Snipers follow the rifle pattern with ids shifted by 5: sniperN uses equip index N-1
			// and counts as equipped when a slot holds N+5. For example, sniper3 uses index 2 and
			// id 8.
			sniperBuy [0].SetActive (false);
			sniperUpgrade [0].SetActive (true);

			if (PlayerPrefs.GetInt ("PrimaryWeapon") == 7 || PlayerPrefs.GetInt ("SecondaryWeapon") == 7) {
				sniperEquip[1].SetActive (false);
				sniperEquiped[1].SetActive (true);
			} else {
				sniperEquip[1].SetActive (true);
				sniperEquiped[1].SetActive (false);
			}

		}
		if (PlayerPrefs.GetInt ("sniper3") == 1) {
			sniperBuy [1].SetActive (false);
			sniperUpgrade [1].SetActive (true);

			if (PlayerPrefs.GetInt ("PrimaryWeapon") == 8 || PlayerPrefs.GetInt ("SecondaryWeapon") == 8) {
				sniperEquip[2].SetActive (false);
				sniperEquiped[2].SetActive (true);
			} else {
				sniperEquip[2].SetActive (true);
				sniperEquiped[2].SetActive (false);
			}

		}
		if (PlayerPrefs.GetInt ("sniper4") == 1) {
			sniperBuy [2].SetActive (false);
			sniperUpgrade [2].SetActive (true);

			if (PlayerPrefs.GetInt ("PrimaryWeapon") == 9 || PlayerPrefs.GetInt ("SecondaryWeapon") == 9) {
				sniperEquip[3].SetActive (false);
				sniperEquiped[3].SetActive (true);
			} else {
				sniperEquip[3].SetActive (true);
				sniperEquiped[3].SetActive (false);
			}

		}
		if (PlayerPrefs.GetInt ("sniper5") == 1) {
			sniperBuy [3].SetActive (false);
			sniperUpgrade [3].SetActive (true);

			if (PlayerPrefs.GetInt ("PrimaryWeapon") == 10 || PlayerPrefs.GetInt ("SecondaryWeapon") == 10) {
				sniperEquip[4].SetActive (false);
				sniperEquiped[4].SetActive (true);
			} else {
				sniperEquip[4].SetActive (true);
				sniperEquiped[4].SetActive (false);
			}

		}
	}

	/// <summary>
	/// Equips rifle id 1. The slot is picked from the current primary: if it holds 0 or a rifle id
	/// 1–5, the rifle replaces the primary, and if it holds a sniper id 6–10, the rifle goes into
	/// the secondary instead. For example, Primary 7 with Secondary 3 becomes Secondary 1, and the
	/// sniper stays primary. The button toggles below give feedback at once, but Update rebuilds
	/// them from the keys on the next frame.
	/// </summary>
	public void OnEquipRifle1(){
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		primaryNum = PlayerPrefs.GetInt ("PrimaryWeapon");
		rifleEquip[0].SetActive (false);
		rifleEquiped[0].SetActive (true);

		// Only owned rifles are reset to their Equip button, so an unowned rifle's equip objects
		// stay as the scene left them.
		if (PlayerPrefs.GetInt ("rifle2") == 1) {
			rifleEquip[1].SetActive (true);
			rifleEquiped[1].SetActive (false);
		} 

		if (PlayerPrefs.GetInt ("rifle3") == 1) {
			rifleEquip[2].SetActive (true);
			rifleEquiped[2].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("rifle4") == 1) {
			rifleEquip[3].SetActive (true);
			rifleEquiped[3].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("rifle5") == 1) {
			rifleEquip[4].SetActive (true);
			rifleEquiped[4].SetActive (false);
		}


		// The else-if is the exact complement of the first test, so exactly one of the two keys is
		// written on each call.
		if (primaryNum <= 5) {
			PlayerPrefs.SetInt ("PrimaryWeapon", 1);
		} else if (primaryNum > 5) {
			PlayerPrefs.SetInt ("SecondaryWeapon", 1);
		}
	}
	/// <summary>
	/// Same flow as OnEquipRifle1 for id 2 at equip index 1. Rifle 1 is reset without a flag check
	/// because it has no ownership flag.
	/// </summary>
	public void OnEquipRifle2(){
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		primaryNum = PlayerPrefs.GetInt ("PrimaryWeapon");
		rifleEquip[1].SetActive (false);
		rifleEquiped[1].SetActive (true);

		rifleEquip[0].SetActive (true);
		rifleEquiped[0].SetActive (false);

		if (PlayerPrefs.GetInt ("rifle3") == 1) {
			rifleEquip[2].SetActive (true);
			rifleEquiped[2].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("rifle4") == 1) {
			rifleEquip[3].SetActive (true);
			rifleEquiped[3].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("rifle5") == 1) {
			rifleEquip[4].SetActive (true);
			rifleEquiped[4].SetActive (false);
		}
		if (primaryNum <= 5) {
			PlayerPrefs.SetInt ("PrimaryWeapon", 2);
		} else if (primaryNum > 5) {
			PlayerPrefs.SetInt ("SecondaryWeapon", 2);
		}
	}
	/// <summary>
	/// Same flow for id 3 at equip index 2; the only difference from the neighbouring handlers is
	/// which pair is marked equipped.
	/// </summary>
	public void OnEquipRifle3(){
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		primaryNum = PlayerPrefs.GetInt ("PrimaryWeapon");
		rifleEquip[2].SetActive (false);
		rifleEquiped[2].SetActive (true);

		if (PlayerPrefs.GetInt ("rifle2") == 1) {
			rifleEquip[1].SetActive (true);
			rifleEquiped[1].SetActive (false);
		}

		rifleEquip[0].SetActive (true);
		rifleEquiped[0].SetActive (false);

		if (PlayerPrefs.GetInt ("rifle4") == 1) {
			rifleEquip[3].SetActive (true);
			rifleEquiped[3].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("rifle5") == 1) {
			rifleEquip[4].SetActive (true);
			rifleEquiped[4].SetActive (false);
		}
		if (primaryNum <= 5) {
			PlayerPrefs.SetInt ("PrimaryWeapon", 3);
		} else if (primaryNum > 5) {
			PlayerPrefs.SetInt ("SecondaryWeapon", 3);
		}
	}
	/// <summary>
	/// Same flow for id 4 at equip index 3.
	/// </summary>
	public void OnEquipRifle4(){
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		primaryNum = PlayerPrefs.GetInt ("PrimaryWeapon");
		rifleEquip[3].SetActive (false);
		rifleEquiped[3].SetActive (true);

		if (PlayerPrefs.GetInt ("rifle2") == 1) {
			rifleEquip[1].SetActive (true);
			rifleEquiped[1].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("rifle3") == 1) {
			rifleEquip[2].SetActive (true);
			rifleEquiped[2].SetActive (false);
		}

		rifleEquip[0].SetActive (true);
		rifleEquiped[0].SetActive (false);

		if (PlayerPrefs.GetInt ("rifle5") == 1) {
			rifleEquip[4].SetActive (true);
			rifleEquiped[4].SetActive (false);
		}
		if (primaryNum <= 5) {
			PlayerPrefs.SetInt ("PrimaryWeapon", 4);
		} else if (primaryNum > 5) {
			PlayerPrefs.SetInt ("SecondaryWeapon", 4);
		}
	}
	/// <summary>
	/// Same flow for id 5 at equip index 4, the last rifle.
	/// </summary>
	public void OnEquipRifle5(){
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		primaryNum = PlayerPrefs.GetInt ("PrimaryWeapon");
		rifleEquip[4].SetActive (false);
		rifleEquiped[4].SetActive (true);

		if (PlayerPrefs.GetInt ("rifle2") == 1) {
			rifleEquip[1].SetActive (true);
			rifleEquiped[1].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("rifle3") == 1) {
			rifleEquip[2].SetActive (true);
			rifleEquiped[2].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("rifle4") == 1) {
			rifleEquip[3].SetActive (true);
			rifleEquiped[3].SetActive (false);
		}

		rifleEquip[0].SetActive (true);
		rifleEquiped[0].SetActive (false);
		if (primaryNum <= 5) {
			PlayerPrefs.SetInt ("PrimaryWeapon", 5);
		} else if (primaryNum > 5) {
			PlayerPrefs.SetInt ("SecondaryWeapon", 5);
		}
	}

	/// <summary>
	/// Equips sniper id 6. Unlike the rifle handlers, the slot is chosen by reading the secondary
	/// key. If it holds 0 or a rifle id 1–5, the sniper is written to PrimaryWeapon; if it already
	/// holds a sniper id, the sniper replaces the secondary. For example, Primary 2 with Secondary
	/// 0 becomes Primary 6 with Secondary 0, while Primary 2 with Secondary 8 becomes Secondary 6.
	/// </summary>
	public void OnEquipSniper1(){
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		primaryNum = PlayerPrefs.GetInt ("SecondaryWeapon");
		sniperEquip[0].SetActive (false);
		sniperEquiped[0].SetActive (true);

		if (PlayerPrefs.GetInt ("sniper2") == 1) {
			sniperEquip[1].SetActive (true);
			sniperEquiped[1].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("sniper3") == 1) {
			sniperEquip[2].SetActive (true);
			sniperEquiped[2].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("sniper4") == 1) {
			sniperEquip[3].SetActive (true);
			sniperEquiped[3].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("sniper5") == 1) {
			sniperEquip[4].SetActive (true);
			sniperEquiped[4].SetActive (false);
		}
		// Here primaryNum holds the secondary slot's value, read at the top of this handler, not
		// the primary.
		if (primaryNum <= 5) {
			PlayerPrefs.SetInt ("PrimaryWeapon", 6);
		} else if (primaryNum > 5) {
			PlayerPrefs.SetInt ("SecondaryWeapon", 6);
		}
	}
	/// <summary>
	/// Same secondary-driven flow as OnEquipSniper1 for id 7 at equip index 1. Sniper 1 is reset
	/// unconditionally because it has no ownership flag.
	/// </summary>
	public void OnEquipSniper2(){
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		primaryNum = PlayerPrefs.GetInt ("SecondaryWeapon");
		sniperEquip[0].SetActive (true);
		sniperEquiped[0].SetActive (false);
		sniperEquip[1].SetActive (false);
		sniperEquiped[1].SetActive (true);

		if (PlayerPrefs.GetInt ("sniper3") == 1) {
			sniperEquip[2].SetActive (true);
			sniperEquiped[2].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("sniper4") == 1) {
			sniperEquip[3].SetActive (true);
			sniperEquiped[3].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("sniper5") == 1) {
			sniperEquip[4].SetActive (true);
			sniperEquiped[4].SetActive (false);
		}
		if (primaryNum <= 5) {
			PlayerPrefs.SetInt ("PrimaryWeapon", 7);
		} else if (primaryNum > 5) {
			PlayerPrefs.SetInt ("SecondaryWeapon", 7);
		}
	}
	/// <summary>
	/// Same flow for id 8 at equip index 2.
	/// </summary>
	public void OnEquipSniper3(){
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		primaryNum = PlayerPrefs.GetInt ("SecondaryWeapon");
		sniperEquip[0].SetActive (true);
		sniperEquiped[0].SetActive (false);

		if (PlayerPrefs.GetInt ("sniper2") == 1) {
			sniperEquip[1].SetActive (true);
			sniperEquiped[1].SetActive (false);
		}

		sniperEquip[2].SetActive(false);
		sniperEquiped[2].SetActive (true);

		if (PlayerPrefs.GetInt ("sniper4") == 1) {
			sniperEquip[3].SetActive (true);
			sniperEquiped[3].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("sniper5") == 1) {
			sniperEquip[4].SetActive (true);
			sniperEquiped[4].SetActive (false);
		}
		if (primaryNum <= 5) {
			PlayerPrefs.SetInt ("PrimaryWeapon", 8);
		} else if (primaryNum > 5) {
			PlayerPrefs.SetInt ("SecondaryWeapon", 8);
		}
	}
	/// <summary>
	/// Same flow for id 9 at equip index 3.
	/// </summary>
	public void OnEquipSniper4(){
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		primaryNum = PlayerPrefs.GetInt ("SecondaryWeapon");
		sniperEquip[0].SetActive (true);
		sniperEquiped[0].SetActive (false);

		if (PlayerPrefs.GetInt ("sniper2") == 1) {
			sniperEquip[1].SetActive (true);
			sniperEquiped[1].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("sniper3") == 1) {
			sniperEquip[2].SetActive (true);
			sniperEquiped[2].SetActive (false);
		}
		sniperEquip[3].SetActive (false);
		sniperEquiped[3].SetActive (true);

		if (PlayerPrefs.GetInt ("sniper5") == 1) {
			sniperEquip[4].SetActive (true);
			sniperEquiped[4].SetActive (false);
		}
		if (primaryNum <= 5) {
			PlayerPrefs.SetInt ("PrimaryWeapon", 9);
		} else if (primaryNum > 5) {
			PlayerPrefs.SetInt ("SecondaryWeapon", 9);
		}
	}
	/// <summary>
	/// Same flow for id 10 at equip index 4, the highest weapon id.
	/// </summary>
	public void OnEquipSniper5(){
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		primaryNum = PlayerPrefs.GetInt ("SecondaryWeapon");
		sniperEquip[0].SetActive (true);
		sniperEquiped[0].SetActive (false);

		if (PlayerPrefs.GetInt ("sniper2") == 1) {
			sniperEquip[1].SetActive (true);
			sniperEquiped[1].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("sniper3") == 1) {
			sniperEquip[2].SetActive (true);
			sniperEquiped[2].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("sniper4") == 1) {
			sniperEquip[3].SetActive (true);
			sniperEquiped[3].SetActive (false);
		}
		sniperEquip[4].SetActive (false);
		sniperEquiped[4].SetActive (true);
		if (primaryNum <= 5) {
			PlayerPrefs.SetInt ("PrimaryWeapon", 10);
		} else if (primaryNum > 5) {
			PlayerPrefs.SetInt ("SecondaryWeapon", 10);
		}
	}


	// Update is called once per frame
	void Update () {
		// Repeats the whole rebuild from Start on every frame by polling PlayerPrefs. This is how
		// the packages, which only write keys, get their buy buttons swapped for upgrade buttons
		// one frame later.
		if (PlayerPrefs.GetInt ("PrimaryWeapon") == 1 || PlayerPrefs.GetInt ("SecondaryWeapon") == 1) {
			rifleEquip[0].SetActive (false);
			rifleEquiped[0].SetActive (true);
		} else {
			rifleEquip[0].SetActive (true);
			rifleEquiped[0].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("PrimaryWeapon") == 6 || PlayerPrefs.GetInt ("SecondaryWeapon") == 6) {
			sniperEquip[0].SetActive (false);
			sniperEquiped[0].SetActive (true);
		} else {
			sniperEquip[0].SetActive (true);
			sniperEquiped[0].SetActive (false);
		}
		// rifles
		if (PlayerPrefs.GetInt ("rifle2") == 1) {
			rifleBuy [0].SetActive (false);
			rifleUpgrade [0].SetActive (true);

			if (PlayerPrefs.GetInt ("PrimaryWeapon") == 2 || PlayerPrefs.GetInt ("SecondaryWeapon") == 2) {
				rifleEquip[1].SetActive (false);
				rifleEquiped[1].SetActive (true);
			} else {
				rifleEquip[1].SetActive (true);
				rifleEquiped[1].SetActive (false);
			}

		}
		if (PlayerPrefs.GetInt ("rifle3") == 1) {
			rifleBuy [1].SetActive (false);
			rifleUpgrade [1].SetActive (true);

			if (PlayerPrefs.GetInt ("PrimaryWeapon") == 3 || PlayerPrefs.GetInt ("SecondaryWeapon") == 3) {
				rifleEquip[2].SetActive (false);
				rifleEquiped[2].SetActive (true);
			} else {
				rifleEquip[2].SetActive (true);
				rifleEquiped[2].SetActive (false);
			}

		}
		if (PlayerPrefs.GetInt ("rifle4") == 1) {
			rifleBuy [2].SetActive (false);
			rifleUpgrade [2].SetActive (true);


			if (PlayerPrefs.GetInt ("PrimaryWeapon") == 4 || PlayerPrefs.GetInt ("SecondaryWeapon") == 4) {
				rifleEquip[3].SetActive (false);
				rifleEquiped[3].SetActive (true);
			} else {
				rifleEquip[3].SetActive (true);
				rifleEquiped[3].SetActive (false);
			}

		}
		if (PlayerPrefs.GetInt ("rifle5") == 1) {
			rifleBuy [3].SetActive (false);
			rifleUpgrade [3].SetActive (true);

			if (PlayerPrefs.GetInt ("PrimaryWeapon") == 5 || PlayerPrefs.GetInt ("SecondaryWeapon") == 5) {
				rifleEquip[4].SetActive (false);
				rifleEquiped[4].SetActive (true);
			} else {
				rifleEquip[4].SetActive (true);
				rifleEquiped[4].SetActive (false);
			}

		}
		// snipers

		if (PlayerPrefs.GetInt ("sniper2") == 1) {
			sniperBuy [0].SetActive (false);
			sniperUpgrade [0].SetActive (true);

			if (PlayerPrefs.GetInt ("PrimaryWeapon") == 7 || PlayerPrefs.GetInt ("SecondaryWeapon") == 7) {
				sniperEquip[1].SetActive (false);
				sniperEquiped[1].SetActive (true);
			} else {
				sniperEquip[1].SetActive (true);
				sniperEquiped[1].SetActive (false);
			}

		}
		if (PlayerPrefs.GetInt ("sniper3") == 1) {
			sniperBuy [1].SetActive (false);
			sniperUpgrade [1].SetActive (true);

			if (PlayerPrefs.GetInt ("PrimaryWeapon") == 8 || PlayerPrefs.GetInt ("SecondaryWeapon") == 8) {
				sniperEquip[2].SetActive (false);
				sniperEquiped[2].SetActive (true);
			} else {
				sniperEquip[2].SetActive (true);
				sniperEquiped[2].SetActive (false);
			}

		}
		if (PlayerPrefs.GetInt ("sniper4") == 1) {
			sniperBuy [2].SetActive (false);
			sniperUpgrade [2].SetActive (true);

			if (PlayerPrefs.GetInt ("PrimaryWeapon") == 9 || PlayerPrefs.GetInt ("SecondaryWeapon") == 9) {
				sniperEquip[3].SetActive (false);
				sniperEquiped[3].SetActive (true);
			} else {
				sniperEquip[3].SetActive (true);
				sniperEquiped[3].SetActive (false);
			}

		}
		if (PlayerPrefs.GetInt ("sniper5") == 1) {
			sniperBuy [3].SetActive (false);
			sniperUpgrade [3].SetActive (true);

			if (PlayerPrefs.GetInt ("PrimaryWeapon") == 10 || PlayerPrefs.GetInt ("SecondaryWeapon") == 10) {
				sniperEquip[4].SetActive (false);
				sniperEquiped[4].SetActive (true);
			} else {
				sniperEquip[4].SetActive (true);
				sniperEquiped[4].SetActive (false);
			}

		}
		// Balances are re-read every frame, so a purchase made by any handler shows within one
		// frame.
		cash.text=PlayerPrefs.GetInt ("cash").ToString();
		gold.text=PlayerPrefs.GetInt ("gold").ToString();
	}
		
	/// <summary>
	/// Opens the cash panel directly; cash-priced purchases that fall short open the same panel.
	/// </summary>
	public void OnCashBuy(){
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		cashPanel.SetActive (true);
	}
	public void OnEnergy(){
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		energyPanel.SetActive (true);
	}
	public void OnGoldBuy(){
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		goldPanel.SetActive (true);
	}
	/// <summary>
	/// Leaves the buy screen. If the "WeaponStore" flag is 1, the player goes back to mission
	/// selection and the flag is cleared, so the next exit returns to the main menu. Any other
	/// value, including a missing key read as 0, restores the three main menu objects.
	/// </summary>
	public void OnBackBuy(){
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		if (PlayerPrefs.GetInt ("WeaponStore") == 1) {
			PlayerPrefs.SetInt ("WeaponStore", 0);
			missionSelection.SetActive (true);
			weaponBuyPanel.SetActive (false);
		}
		else{
			weaponBuyPanel.SetActive (false);
			main1.SetActive (true);
			main2.SetActive (true);
			mainS.SetActive (true);
		}
	}
	/// <summary>
	/// Tab switch. OnRifle, OnSniper and OnPackages each turn on one list and its paired object
	/// from the second set and turn off the other two of each, so only one tab shows after any of
	/// them.
	/// </summary>
	public void OnRifle(){
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		sniper2.SetActive (false);
		packages2.SetActive (false);
		rifles2.SetActive (true);

		rifles.SetActive (true);
		snipers.SetActive (false);
		packages.SetActive (false);
	}
	public void OnSniper(){
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		sniper2.SetActive (true);
		packages2.SetActive (false);
		rifles2.SetActive (false);

		rifles.SetActive (false);
		snipers.SetActive (true);
		packages.SetActive (false);
	}
	public void OnPackages(){
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		sniper2.SetActive (false);
		packages2.SetActive (true);
		rifles2.SetActive (false);

		rifles.SetActive (false);
		snipers.SetActive (false);
		packages.SetActive (true);
	}
	/// <summary>
	/// Passes the chosen weapon to the upgrade panel through the "Rifle" key before showing it. The
	/// value is the weapon id: 1–5 here and 6–10 from the sniper handlers.
	/// </summary>
	public void Rifle1Upgrade(){
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		PlayerPrefs.SetInt ("Rifle", 1);
		RupgradePanel.SetActive (true);
		weaponBuyPanel.SetActive (false);
	}
	public void Rifle2Upgrade(){
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		PlayerPrefs.SetInt ("Rifle", 2);
		RupgradePanel.SetActive (true);
		weaponBuyPanel.SetActive (false);
	}
	public void Rifle3Upgrade(){
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		PlayerPrefs.SetInt ("Rifle", 3);
		RupgradePanel.SetActive (true);
		weaponBuyPanel.SetActive (false);
	}
	public void Rifle4Upgrade(){
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		PlayerPrefs.SetInt ("Rifle", 4);
		RupgradePanel.SetActive (true);
		weaponBuyPanel.SetActive (false);
	}
	public void Rifle5Upgrade(){
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		PlayerPrefs.SetInt ("Rifle", 5);
		RupgradePanel.SetActive (true);
		weaponBuyPanel.SetActive (false);
	}
	/// <summary>
	/// The sniper handlers reuse the "Rifle" key with ids 6 to 10, so the key's value alone tells a
	/// sniper from a rifle.
	/// </summary>
	public void Sniper1Upgrade(){
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		PlayerPrefs.SetInt ("Rifle", 6);
		RupgradePanel.SetActive (true);
		weaponBuyPanel.SetActive (false);
	}
	public void Sniper2Upgrade(){
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		PlayerPrefs.SetInt ("Rifle", 7);
		RupgradePanel.SetActive (true);
		weaponBuyPanel.SetActive (false);
	}
	public void Sniper3Upgrade(){
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		PlayerPrefs.SetInt ("Rifle", 8);
		RupgradePanel.SetActive (true);
		weaponBuyPanel.SetActive (false);
	}
	public void Sniper4Upgrade(){
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		PlayerPrefs.SetInt ("Rifle", 9);
		RupgradePanel.SetActive (true);
		weaponBuyPanel.SetActive (false);
	}
	public void Sniper5Upgrade(){
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		PlayerPrefs.SetInt ("Rifle", 10);
		RupgradePanel.SetActive (true);
		weaponBuyPanel.SetActive (false);
	}
	/// <summary>
	/// Buys rifle id 2 for 1500 cash. The test is &gt;=, so exactly 1500 is enough: 2000 cash
	/// leaves 500, while 1400 spends nothing and opens the cash panel. On success the buy button
	/// gives way to the upgrade button, the ownership flag and four more keys are written, and the
	/// Equip button appears, but the rifle is not equipped.
	/// </summary>
	public void Rifle2Buy(){
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		if (PlayerPrefs.GetInt ("cash") >= 1500) {
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") - 1500);
			cam.GetComponent<AudioSource>().PlayOneShot(bonusSound);
			rifleBuy [0].SetActive (false);
			rifleUpgrade [0].SetActive (true);
			PlayerPrefs.SetInt ("rifle2",1);
			// R2D, R2B, R2Bu and R2R get fixed starting values. FresherPackage writes the same
			// values, so both ways of getting this rifle leave the same saved state.
			PlayerPrefs.SetInt ("R2D",1);
			PlayerPrefs.SetInt ("R2B",0);
			PlayerPrefs.SetInt ("R2Bu",1);
			PlayerPrefs.SetInt ("R2R",1);
			rifleEquip[1].SetActive(true);
		} else {
			cashPanel.SetActive (true);
		}
	}
	/// <summary>
	/// Gold-priced at 120 and falls back to the gold panel; otherwise the same steps as Rifle2Buy,
	/// using buy and upgrade index 1 and equip index 2.
	/// </summary>
	public void Rifle3Buy(){
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		if (PlayerPrefs.GetInt ("gold") >= 120) {
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") - 120);
			cam.GetComponent<AudioSource>().PlayOneShot(bonusSound);
			rifleBuy [1].SetActive (false);
			rifleUpgrade [1].SetActive (true);
			PlayerPrefs.SetInt ("rifle3",1);
			PlayerPrefs.SetInt ("R3D",1);
			PlayerPrefs.SetInt ("R3B",0);
			PlayerPrefs.SetInt ("R3Bu",1);
			PlayerPrefs.SetInt ("R3R",1);
			rifleEquip[2].SetActive(true);
		} else {
			goldPanel.SetActive (true);
		}
	}
	/// <summary>
	/// 3000 cash, using buy and upgrade index 2 and equip index 3.
	/// </summary>
	public void Rifle4Buy(){
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		if (PlayerPrefs.GetInt ("cash") >= 3000) {
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") - 3000);
			cam.GetComponent<AudioSource>().PlayOneShot(bonusSound);
			rifleBuy [2].SetActive (false);
			rifleUpgrade [2].SetActive (true);
			PlayerPrefs.SetInt ("rifle4",1);
			PlayerPrefs.SetInt ("R4D",1);
			PlayerPrefs.SetInt ("R4B",0);
			PlayerPrefs.SetInt ("R4Bu",1);
			PlayerPrefs.SetInt ("R4R",1);
			rifleEquip[3].SetActive(true);
		} else {
			cashPanel.SetActive (true);
		}
	}
	/// <summary>
	/// 180 gold, using buy and upgrade index 3 and equip index 4. LuxuryPackage writes the same R5
	/// keys with the same values.
	/// </summary>
	public void Rifle5Buy(){
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		if (PlayerPrefs.GetInt ("gold") >= 180) {
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") - 180);
			cam.GetComponent<AudioSource>().PlayOneShot(bonusSound);
			rifleBuy [3].SetActive (false);
			rifleUpgrade [3].SetActive (true);
			PlayerPrefs.SetInt ("rifle5",1);
			PlayerPrefs.SetInt ("R5D",1);
			PlayerPrefs.SetInt ("R5B",0);
			PlayerPrefs.SetInt ("R5Bu",1);
			PlayerPrefs.SetInt ("R5R",1);
			rifleEquip[4].SetActive(true);
		} else {
			goldPanel.SetActive (true);
		}
	}

	/// <summary>
	/// Buys sniper id 7 for 2500 cash. Its keys follow the rifle pattern, except that the B key is
	/// set to 1 here, where the rifle purchases set theirs to 0.
	/// </summary>
	public void Sniper2Buy(){
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		if (PlayerPrefs.GetInt ("cash") >= 2500) {
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") - 2500);
			cam.GetComponent<AudioSource>().PlayOneShot(bonusSound);
			sniperBuy [0].SetActive (false);
			sniperUpgrade [0].SetActive (true);
			PlayerPrefs.SetInt ("sniper2",1);
			PlayerPrefs.SetInt ("S2D",1);
			PlayerPrefs.SetInt ("S2B",1);
			PlayerPrefs.SetInt ("S2Bu",1);
			PlayerPrefs.SetInt ("S2R",1);
			sniperEquip[1].SetActive(true);
		} else {
			cashPanel.SetActive (true);
		}
	}
	/// <summary>
	/// 150 gold, using buy and upgrade index 1 and equip index 2.
	/// </summary>
	public void Sniper3Buy(){
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		if (PlayerPrefs.GetInt ("gold") >= 150) {
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") - 150);
			cam.GetComponent<AudioSource>().PlayOneShot(bonusSound);
			sniperBuy [1].SetActive (false);
			sniperUpgrade [1].SetActive (true);
			PlayerPrefs.SetInt ("sniper3",1);
			PlayerPrefs.SetInt ("S3D",1);
			PlayerPrefs.SetInt ("S3B",1);
			PlayerPrefs.SetInt ("S3Bu",1);
			PlayerPrefs.SetInt ("S3R",1);
			sniperEquip[2].SetActive(true);
		} else {
			goldPanel.SetActive (true);
		}
	}
	/// <summary>
	/// 4000 cash, the highest cash price, using buy and upgrade index 2 and equip index 3.
	/// </summary>
	public void Sniper4Buy(){
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		if (PlayerPrefs.GetInt ("cash") >= 4000) {
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") - 4000);
			cam.GetComponent<AudioSource>().PlayOneShot(bonusSound);
			sniperBuy [2].SetActive (false);
			sniperUpgrade [2].SetActive (true);
			PlayerPrefs.SetInt ("sniper4",1);
			PlayerPrefs.SetInt ("S4D",1);
			PlayerPrefs.SetInt ("S4B",1);
			PlayerPrefs.SetInt ("S4Bu",1);
			PlayerPrefs.SetInt ("S4R",1);
			sniperEquip[3].SetActive(true);
		} else {
			cashPanel.SetActive (true);
		}
	}
	/// <summary>
	/// 220 gold, using buy and upgrade index 3 and equip index 4. LuxuryPackage writes the same S5
	/// keys.
	/// </summary>
	public void Sniper5Buy(){
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		if (PlayerPrefs.GetInt ("gold") >= 220) {
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") - 220);
			cam.GetComponent<AudioSource>().PlayOneShot(bonusSound);
			sniperBuy [3].SetActive (false);
			sniperUpgrade [3].SetActive (true);
			PlayerPrefs.SetInt ("sniper5",1);
			PlayerPrefs.SetInt ("S5D",1);
			PlayerPrefs.SetInt ("S5B",1);
			PlayerPrefs.SetInt ("S5Bu",1);
			PlayerPrefs.SetInt ("S5R",1);
			sniperEquip[4].SetActive(true);
		} else {
			goldPanel.SetActive (true);
		}
	}

	/// <summary>
	/// Sells a bundle for 120 gold. It adds 10 to the "gernade" and "health" counts and grants
	/// rifle2 and sniper2 by writing the same keys their buy methods write. It does not touch the
	/// buy, upgrade or equip buttons; Update picks up the new flags on the next frame. If either
	/// weapon is already owned, its four extra keys are rewritten to their starting values.
	/// </summary>
	public void FresherPackage(){
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		if ( PlayerPrefs.GetInt("gold") >= 120) {
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") - 120);
			PlayerPrefs.SetInt ("gernade", PlayerPrefs.GetInt ("gernade") + 10);
			PlayerPrefs.SetInt ("health", PlayerPrefs.GetInt("health") + 10);
			PlayerPrefs.SetInt ("rifle2",1);
			PlayerPrefs.SetInt ("R2D",1);
			PlayerPrefs.SetInt ("R2B",0);
			PlayerPrefs.SetInt ("R2Bu",1);
			PlayerPrefs.SetInt ("R2R",1);

			PlayerPrefs.SetInt ("sniper2",1);
			PlayerPrefs.SetInt ("S2D",1);
			PlayerPrefs.SetInt ("S2B",1);
			PlayerPrefs.SetInt ("S2Bu",1);
			PlayerPrefs.SetInt ("S2R",1);

			// fresher and elite share rewardedPanel, so one is hidden while the other shows.
			// BigBuy is the code here that hides the panel again.
			fresher.SetActive (true);
			elite.SetActive (false);
			rewardedPanel.SetActive (true);
		} else {
			goldPanel.SetActive (true);
		}
	}

	/// <summary>
	/// Waits one second of scaled game time, then hides the reward panel and the particles.
	/// WaitForSeconds follows Time.timeScale, so a time scale of 0 keeps it waiting.
	/// </summary>
	IEnumerator BigBuy(){
		yield return new WaitForSeconds (1);
		rewardedPanel.SetActive (false);
		particles.SetActive (false);
	}
	/// <summary>
	/// Plays the bonus sound and the particle burst, then hands off to BigBuy to close the reward
	/// panel. Each call starts its own coroutine, so repeated taps within a second each schedule a
	/// hide, and the first to finish hides both objects.
	/// </summary>
	public void BigCollection(){
		cam.GetComponent<AudioSource> ().PlayOneShot (bonusSound);
		particles.SetActive (true);
		StartCoroutine (BigBuy ());
	}
	/// <summary>
	/// Costs 300 gold and adds 30 to "gernade" and "health". It grants rifle5 and sniper5 by
	/// writing the buy methods' keys, and shows the elite art in the shared reward panel.
	/// </summary>
	public void LuxuryPackage(){
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		if ( PlayerPrefs.GetInt("gold") >= 300) {
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") - 300);
			PlayerPrefs.SetInt ("gernade", PlayerPrefs.GetInt ("gernade") + 30);
			PlayerPrefs.SetInt ("health", PlayerPrefs.GetInt("health") + 30);
			PlayerPrefs.SetInt ("rifle5",1);
			PlayerPrefs.SetInt ("R5D",1);
			PlayerPrefs.SetInt ("R5B",0);
			PlayerPrefs.SetInt ("R5Bu",1);
			PlayerPrefs.SetInt ("R5R",1);

			PlayerPrefs.SetInt ("sniper5",1);
			PlayerPrefs.SetInt ("S5D",1);
			PlayerPrefs.SetInt ("S5B",1);
			PlayerPrefs.SetInt ("S5Bu",1);
			PlayerPrefs.SetInt ("S5R",1);

			elite.SetActive (true);
			fresher.SetActive (false);
			rewardedPanel.SetActive (true);
		} else {
			goldPanel.SetActive (true);
		}
	}

	/// <summary>
	/// Returns from the upgrade view to the buy panel and leaves the "Rifle" key as the upgrade
	/// handlers set it.
	/// </summary>
	public void OnBackUpgrade(){
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		weaponBuyPanel.SetActive (true);
		weaponUpgrade.SetActive (false);
	}
}

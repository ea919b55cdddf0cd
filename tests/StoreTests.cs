/*
 * Covers two weapon stores. The gold store from the menu and briefing needs a confirm step before
 * it charges, and each weapon kind has its own equipped slot. The shop sells for cash or gold,
 * offers upgrades and packages, and equips weapons into the primary or secondary slot. Each test
 * seeds only the money it needs through Play.Load. Amounts are chosen so a purchase either uses up
 * the balance exactly or falls short.
 */
using UnityEngine;
using Xunit;

public class StoreTests
{
	[Fact]
	public void ExactGoldBuysAWeaponAfterConfirmingAndItCanBeEquipped()
	{
		// 40 gold matches the Rifle 2 price shown in the confirm text, so buying leaves 0.
		Play.Load(0, ("gold", 40));
		Scenes.Find("weaponStore").SetActive(true);
		WeaponData store = Scenes.Script<WeaponData>();

		store.OnRifle2();
		Assert.Equal("Rifle 2", Play.Text("gunName"));
		Assert.Equal(0.4f, Scenes.Find("gunDamageBar").GetComponent<UnityEngine.UI.Image>().fillAmount);
		Assert.True(Play.On("buy"));
		// Buying takes two steps: OnBuyWeapon only opens the confirm panel, and OnYesPermission
		// charges the gold.
		store.OnBuyWeapon();
		Assert.True(Play.On("permissionPanel"));
		Assert.Equal("Want to unlock weapon by 40 Gold", Play.Text("permissionText"));
		store.OnYesPermission();
		Assert.Equal(0, PlayerPrefs.GetInt("gold"));
		Assert.Equal("0", Play.Text("goldText"));
		Assert.True(Play.On("rifleOwned[1]"));
		Assert.True(Play.On("equip"));
		// Equipping moves only the rifle marker, from slot 0 to slot 1, and the shotgun keeps slot
		// 0.
		store.OnEquip();
		Assert.True(Play.On("rifleEquiped[1]"));
		Assert.False(Play.On("rifleEquiped[0]"));
		Assert.True(Play.On("shotGunEquiped[0]"));
		// When the store was opened from the menu, OnBack returns to Main1 rather than the
		// briefing.
		store.OnBack();
		Assert.False(Play.On("weaponStore"));
		Assert.True(Play.On("Main1"));
	}

	[Fact]
	public void ShortGoldAsksThePurchaseAndChargesNothing()
	{
		Play.Load(0, ("gold", 49));
		WeaponData store = Scenes.Script<WeaponData>();

		store.OnShotGun2();
		// Not enough gold makes OnBuyWeapon request the unlock_weapons purchase instead of
		// confirming, and while it is unpaid, nothing is charged or unlocked.
		string printed = Play.Printed(store.OnBuyWeapon);

		Assert.Contains("billing: unlock_weapons not paid", printed);
		Assert.False(Play.On("permissionPanel"));
		Assert.Equal(49, PlayerPrefs.GetInt("gold"));
		Assert.True(Play.On("shotGunLocked[1]"));
	}

	[Fact]
	public void TheEquippedWeaponIsReadBackByANewStoreAndByTheBriefing()
	{
		Play.Load(0, ("gold", 300));
		WeaponData store = Scenes.Script<WeaponData>();
		store.OnShotGun6();
		store.OnBuyWeapon();
		store.OnYesPermission();
		store.OnEquip();

		// Reloading without Play.Load keeps PlayerPrefs and the weapons file, and Wait runs the
		// new scene's first frame.
		Application.LoadLevel(0);
		Play.Wait(0);
		Scenes.Script<LevelController>().OnLevel1();
		Play.Wait(0);

		// The new store and the briefing both show shotgun 6 as the secondary weapon, and the
		// rifle stays on slot 0.
		Assert.True(Play.On("shotGunEquiped[5]"));
		Assert.False(Play.On("shotGunEquiped[0]"));
		Assert.True(Play.On("rifleEquiped[0]"));
		Assert.True(Play.On("secondaryWeapon[5]"));
		Assert.False(Play.On("secondaryWeapon[0]"));
		Assert.True(Play.On("primaryWeapon[0]"));
	}

	[Fact]
	public void APaidWeaponUnlockGivesEveryWeaponAtPriceZero()
	{
		Play.Load(0);
		Billing.Store.AnswerPaid(true);
		WeaponData store = Scenes.Script<WeaponData>();

		store.OnRifle7();
		// A paid unlock_weapons purchase marks every weapon of both kinds as owned and drops each
		// price to 0, so the store offers equip instead of buy.
		store.OnBuyWeapon();

		Assert.True(Play.On("rifleOwned[6]"));
		Assert.True(Play.On("shotGunOwned[5]"));
		Assert.False(Play.On("shotGunLocked[3]"));
		store.OnShotGun4();
		Assert.Equal("0", Play.Text("gunPrice"));
		Assert.False(Play.On("buy"));
		Assert.True(Play.On("equip"));
	}

	[Fact]
	public void TheShopSellsForCashEquipsAndGoesBack()
	{
		// 1500 cash buys Rifle 2 exactly, and its buy button turns into an upgrade button.
		Play.Load(0, ("cash", 1500));
		Scenes.Find("weaponBuyPanel").SetActive(true);
		Play.Wait(0);
		WeaponController shop = Scenes.Script<WeaponController>();

		shop.Rifle2Buy();
		Assert.Equal(0, PlayerPrefs.GetInt("cash"));
		Assert.False(Play.On("rifleBuy[0]"));
		Assert.True(Play.On("rifleUpgrade[0]"));
		shop.OnEquipRifle2();
		Play.Wait(0);
		// The equip choice is written to PrimaryWeapon only after a frame has run.
		Assert.Equal(2, PlayerPrefs.GetInt("PrimaryWeapon"));
		Assert.True(Play.On("shopRifleEquiped[1]"));
		Assert.True(Play.On("rifleEquip[0]"));
		shop.OnSniper();
		Assert.True(Play.On("snipers"));
		Assert.False(Play.On("rifles"));
		// The upgrade stores Rifle=2 and opens the upgrade panel, and OnBackUpgrade returns to the
		// buy panel.
		shop.Rifle2Upgrade();
		Assert.Equal(2, PlayerPrefs.GetInt("Rifle"));
		Assert.True(Play.On("RupgradePanel"));
		shop.OnBackUpgrade();
		Assert.False(Play.On("RupgradePanel"));
		Assert.True(Play.On("weaponBuyPanel"));
		shop.OnBackBuy();
		Assert.False(Play.On("weaponBuyPanel"));
		Assert.True(Play.On("Main1"));
	}

	[Fact]
	public void ShortCashOrGoldOpensItsTopUpPanelAndBuysNothing()
	{
		// Sniper 4 costs more than 3999 cash, so cashPanel opens, and Rifle 3 costs more than 119
		// gold, so goldPanel opens, and neither weapon key is set.
		Play.Load(0, ("cash", 3999), ("gold", 119));
		WeaponController shop = Scenes.Script<WeaponController>();

		shop.Sniper4Buy();
		Assert.True(Play.On("cashPanel"));
		Assert.False(Play.On("goldPanel"));
		shop.Rifle3Buy();
		Assert.True(Play.On("goldPanel"));
		Assert.Equal(3999, PlayerPrefs.GetInt("cash"));
		Assert.Equal(119, PlayerPrefs.GetInt("gold"));
		Assert.Equal(0, PlayerPrefs.GetInt("sniper4") + PlayerPrefs.GetInt("rifle3"));
	}

	[Fact]
	public void RiflesAndSnipersTakeTheSlotThatTheOtherKindDoesNotHold()
	{
		// PrimaryWeapon=7 already holds a sniper, so Rifle 1 goes to SecondaryWeapon=1. Sniper 3
		// then sets PrimaryWeapon=8, and Rifle 4 again goes to the secondary slot as 4.
		Play.Load(0, ("PrimaryWeapon", 7));
		WeaponController shop = Scenes.Script<WeaponController>();

		shop.OnEquipRifle1();
		Assert.Equal(1, PlayerPrefs.GetInt("SecondaryWeapon"));
		shop.OnEquipSniper3();
		Assert.Equal(8, PlayerPrefs.GetInt("PrimaryWeapon"));
		shop.OnEquipRifle4();
		Assert.Equal(4, PlayerPrefs.GetInt("SecondaryWeapon"));
		Assert.Equal(8, PlayerPrefs.GetInt("PrimaryWeapon"));
	}

	[Fact]
	public void APackageChargesGoldAndGrantsItsWeaponsAndSupplies()
	{
		Play.Load(0, ("gold", 300), ("gernade", 1));
		Scenes.Find("weaponBuyPanel").SetActive(true);
		WeaponController shop = Scenes.Script<WeaponController>();

		// For 300 gold, the package adds 30 grenades (1 becomes 31), sets health to 30 and grants
		// its weapons, which hides their buy buttons.
		shop.LuxuryPackage();
		Play.Wait(0);
		Assert.Equal(0, PlayerPrefs.GetInt("gold"));
		Assert.Equal(31, PlayerPrefs.GetInt("gernade"));
		Assert.Equal(30, PlayerPrefs.GetInt("health"));
		Assert.True(Play.On("elite"));
		Assert.False(Play.On("rifleBuy[3]"));
		Assert.False(Play.On("sniperBuy[3]"));
		Assert.True(Play.On("sniperEquip[4]"));
		shop.BigCollection();
		Assert.True(Play.On("particles"));
		// About a second of frames later, the reward effect and its panel are hidden.
		Play.Wait(1.1f);
		Assert.False(Play.On("rewardedPanel"));
		Assert.False(Play.On("particles"));
	}
}

/*
 * Drives the menu scene, index 0, through Play.Load and checks which panels are shown, the text
 * they display and what is written to PlayerPrefs. Play.Load wipes PlayerPrefs and seeds only the
 * listed keys, so each test starts from a known state. Tests run one after another because they
 * share PlayerPrefs, the weapons file and Console.Out. After a panel is switched on, Play.Wait(0)
 * runs one frame so the scene reacts before the asserts.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void TheMenuShowsBothLayersAndReadiesTheWeaponStore()
	{
		Play.Load(0);

		Assert.True(Play.On("Main1"));
		Assert.True(Play.On("Main2"));
		Assert.False(Play.On("LevelPanel"));
		Assert.False(Play.On("weaponStore"));
		// The first load writes the weapon list to persistentDataPath, and the store starts on the
		// first rifle.
		Assert.True(File.Exists(Application.persistentDataPath + "/Weapons.xml"));
		Assert.Equal("Rifle 1", Play.Text("gunName"));

		// A first run whose copy cannot be written is a first run again at the next start.
		string weapons = Application.persistentDataPath + "/Weapons.xml";
		File.Delete(weapons);
		// A directory at the file's path makes the write throw, and clearing FirstXML puts the
		// store back into its first-run state.
		Directory.CreateDirectory(weapons);
		PlayerPrefs.SetInt("FirstXML", 0);
		WeaponData store = Scenes.Script<WeaponData>();
		// LoadFile lets the exception escape to the caller.
		Assert.Throws<System.UnauthorizedAccessException>(store.LoadFile);
		Directory.Delete(weapons);
		// With the directory gone, the same call now writes the file, which shows the failed
		// attempt left FirstXML unset.
		store.LoadFile();
		Assert.True(File.Exists(weapons));
	}

	[Fact]
	public void BackFromALevelOpensTheLevelPanelOnTheSavedChapter()
	{
		// InGame and Chapter imitate a return from a level, and the last two asserts check that
		// the menu resets both keys to 0 once it has used them.
		Play.Load(0, ("InGame", 1), ("Chapter", 3));

		Assert.True(Play.On("LevelPanel"));
		Assert.False(Play.On("Main1"));
		Assert.False(Play.On("chapter1"));
		Assert.True(Play.On("chapter3"));
		Assert.True(Play.On("left"));
		Assert.Equal(0, PlayerPrefs.GetInt("InGame"));
		Assert.Equal(0, PlayerPrefs.GetInt("Chapter"));
	}

	[Fact]
	public void AnOpenLevelGoesToTheBriefingAndBackReturnsToTheMenu()
	{
		// As these asserts show, level1=1 hides locks[0] but leaves locks[1] shown.
		Play.Load(0, ("level1", 1));
		Scenes.Find("LevelPanel").SetActive(true);
		Play.Wait(0);
		LevelController levels = Scenes.Script<LevelController>();

		Assert.False(Play.On("locks[0]"));
		Assert.True(Play.On("locks[1]"));
		// Opening level 2 records LevelCount=2 and replaces the panel with the Mission 2 briefing.
		levels.OnLevel2();
		Play.Wait(0);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelCount"));
		Assert.False(Play.On("LevelPanel"));
		Assert.Equal("Mission 2", Play.Text("missionNumber"));
		Scenes.Script<MissionController>().OnBack();
		levels.OnBackLevel();
		Assert.False(Play.On("LevelPanel"));
		Assert.True(Play.On("Main1"));
		Assert.True(Play.On("Main2"));
	}

	[Fact]
	public void ALockedLevelAsksThePurchaseAndUnpaidOpensNothing()
	{
		// Level 2 is unfinished, so level 3 is locked and asks for the unlock_levels purchase,
		// which Play.Load sets to unpaid.
		Play.Load(0, ("LevelCount", 1), ("level1", 1));
		LevelController levels = Scenes.Script<LevelController>();

		string printed = Play.Printed(levels.OnLevel3);

		Assert.Contains("billing: unlock_levels not paid", printed);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelCount"));
		Assert.Equal(0, PlayerPrefs.GetInt("level2"));
		Assert.False(Play.On("missionSelection"));
	}

	[Fact]
	public void APaidLevelUnlockOpensEveryLevel()
	{
		Play.Load(0);
		// This runs after Load because Load resets billing to unpaid.
		Billing.Store.AnswerPaid(true);

		// The first tap on locked level 30 buys the unlock and sets every level key up to level29.
		// The second tap opens the level and records LevelCount=30.
		Scenes.Script<LevelController>().OnLevel30();
		Scenes.Find("LevelPanel").SetActive(true);
		Play.Wait(0);

		Assert.Equal(1, PlayerPrefs.GetInt("level29"));
		Assert.False(Play.On("locks[0]"));
		Assert.False(Play.On("locks[28]"));
		Scenes.Script<LevelController>().OnLevel30();
		Assert.Equal(30, PlayerPrefs.GetInt("LevelCount"));
	}

	[Fact]
	public void ChapterButtonsPageOneChapterAtATimeAndStopAtTheEnds()
	{
		Play.Load(0);
		Scenes.Find("LevelPanel").SetActive(true);
		LevelController levels = Scenes.Script<LevelController>();

		// At chapter 1, OnLeft changes nothing, and at chapter 3, OnRight changes nothing.
		levels.OnLeft();
		Assert.True(Play.On("chapter1"));
		levels.OnRight();
		levels.OnRight();
		Assert.True(Play.On("chapter3"));
		Assert.False(Play.On("chapter2"));
		Assert.False(Play.On("right"));
		levels.OnRight();
		Assert.True(Play.On("chapter3"));
		levels.OnLeft();
		levels.OnLeft();
		Assert.True(Play.On("chapter1"));
		Assert.False(Play.On("left"));
		Assert.True(Play.On("right"));
	}

	[Fact]
	public void TheBriefingShowsTheMissionAndOpensTheStoreOnEitherTab()
	{
		Play.Load(0, ("gold", 7));
		Scenes.Script<LevelController>().OnLevel1();
		Play.Wait(0);
		MissionController briefing = Scenes.Script<MissionController>();
		WeaponData store = Scenes.Script<WeaponData>();

		Assert.Equal("Mission 1", Play.Text("missionNumber"));
		Assert.Equal("Kill 1 Deer", Play.Text("objective"));
		Assert.Equal("200", Play.Text("goldReward"));
		Assert.Equal("7", Play.Text("gold"));
		Assert.True(Play.On("primaryWeapon[0]"));
		Assert.True(Play.On("secondaryWeapon[0]"));
		// The S tab opens the secondary shotgun models and the P tab opens the primary rifles, and
		// the store's OnBack returns to the briefing.
		briefing.OnWeaponSelectionS();
		Assert.True(Play.On("weaponStore"));
		Assert.True(Play.On("weaponModelsSe"));
		Assert.Equal("Shotgun 1", Play.Text("gunName"));
		store.OnBack();
		Assert.True(Play.On("missionSelection"));
		Assert.False(Play.On("weaponStore"));
		briefing.OnWeaponSelectionP();
		Assert.True(Play.On("weaponModelsP"));
		Assert.Equal("Rifle 1", Play.Text("gunName"));
		store.OnBack();
		briefing.OnStart();
		Assert.False(Play.On("missionSelection"));
		Assert.True(Play.On("loadingPanel"));
		// Play.Wait runs frames until 0.1 seconds have passed, which is long enough for the
		// loading panel to load scene 2.
		Play.Wait(0.1f);
		Assert.Equal(2, Engine.scene);
	}
}

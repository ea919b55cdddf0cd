/*
 * Tests the loading screen and the level's HUD, pause, win and navigation handlers by reading
 * PlayerPrefs, object activity, texts and camera tags. Most tests start the level with a
 * LevelCount pref and wait 2.1 seconds to get past the two-second delays. Time.timeScale and
 * CountDown.timeLeft are static and shared across tests.
 */
using ControlFreak2;
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void TheLoadingScreenShowsAdsSpinsAndLoadsTheLevel()
	{
		string printed = Play.Printed(() => Play.Load(1, ("LevelCount", 4)));

		Assert.Contains("ad: loading screen ad", printed);
		Assert.Contains("banner", printed);
		// A rotation other than identity shows the circle was turned during the loading frames.
		Assert.NotEqual(Quaternion.identity, Scenes.Find("circle").transform.rotation);
		Play.Wait(0);
		Assert.Equal(2, Engine.scene);
		// Level 4 has three enemies, shown as killed / total.
		Assert.Equal("0 / 3", Play.Text("numberEnemies"));
	}

	[Fact]
	public void NoBannerWhenAdsAreUnlocked()
	{
		string printed = Play.Printed(() => Play.Load(1, ("ADSUNLOCK", 1)));

		Assert.Contains("ad: loading screen ad", printed);
		Assert.DoesNotContain("banner", printed);
	}

	[Fact]
	public void TheEquippedWeaponsBurstKeyPicksTheFireButtonAndTheSecondaryWins()
	{
		// PrimaryWeapon 2 with R2B 1 gives burst fire; adding a SecondaryWeapon brings back simple
		// fire.
		Play.Load(2, ("LevelCount", 1), ("PrimaryWeapon", 2), ("R2B", 1));
		Assert.True(Play.On("burstFire"));
		Assert.False(Play.On("simpleFire"));

		Play.Load(2, ("LevelCount", 1), ("PrimaryWeapon", 2), ("R2B", 1), ("SecondaryWeapon", 3));
		Assert.False(Play.On("burstFire"));
		Assert.True(Play.On("simpleFire"));
	}

	[Fact]
	public void TheSavedSensitivityIsKept()
	{
		// The value is passed as 0.7f because GetFloat reads an int pref as 0.
		Play.Load(2, ("LevelCount", 1), ("MouseS", 0.7f));
		Play.Wait(0.1f);

		Assert.Equal(0.7f, Scenes.Find("mouseSlider").GetComponent<UnityEngine.UI.Slider>().value);
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("MouseS"));
	}

	[Fact]
	public void NoGrenadesHidesTheGrenadeButton()
	{
		Play.Load(2, ("LevelCount", 1));

		// A missing gernade pref reads as 0, which hides both grenade objects.
		Assert.False(Play.On("gernadeButton"));
		Assert.False(Play.On("gernadeCount"));
	}

	[Fact]
	public void TheHudButtonsSetTheirFlagsAndGrenadesWaitTwoSeconds()
	{
		Play.Load(2, ("LevelCount", 1), ("gernade", 2));
		GameController level = Scenes.Script<GameController>();

		level.OnCrouch();
		Assert.True(level.crouch);
		// Crouching alone leaves sit hidden; pressing fire then shows it.
		Assert.False(Play.On("sit"));
		level.OnPointerDown();
		Assert.True(level.fire);
		Assert.True(Play.On("sit"));
		level.OnPointerUp();
		Assert.False(level.fire);
		level.OnReload();
		level.OnView();
		Assert.True(level.reload && level.view);
		level.OnGernade();
		// The second press within two seconds spends nothing, so the count drops only from 2 to 1.
		level.OnGernade();
		Assert.True(level.gernade);
		Assert.Equal("1", Play.Text("grenadeCount"));
		Play.Wait(2.1f);
		level.OnGernade();
		Assert.Equal(0, PlayerPrefs.GetInt("gernade"));
		level.OnSensClick();
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.On("sensPanel"));
		level.OnContinue();
		Assert.Equal(1, Time.timeScale);
		PlayerPrefs.SetInt("EnemyKilled", 1);
		Play.Wait(0);
		// Level 1 has two enemies.
		Assert.Equal("1 / 2", Play.Text("numberEnemies"));
	}

	[Fact]
	public void KillingAllEnemiesPaysRewardsThenShowsTheWinPanelAndStars()
	{
		// Health of 60 out of 100 is exactly 60 percent, the least that earns the health star.
		Play.Load(2, ("LevelCount", 1), ("cash", 100), ("PlayerHealth", 60f), ("PlayerMax", 100f));

		PlayerPrefs.SetInt("EnemyKilled", 2);
		Play.Wait(0);
		// The 150 reward is added to the 100 held, giving 250, and the cash text shows the reward
		// rather than the total.
		Assert.Equal(250, PlayerPrefs.GetInt("cash"));
		Assert.Equal(5, PlayerPrefs.GetInt("gold"));
		Assert.Equal("150", Play.Text("cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("level1"));
		Assert.Equal(3, PlayerPrefs.GetInt("L1S1") + PlayerPrefs.GetInt("L1S2") + PlayerPrefs.GetInt("L1S3"));
		// Rewards are paid at once, but the win panel waits two seconds; star2 and star3 follow
		// within one more second.
		Assert.False(Play.On("ingame"));
		Assert.False(Play.On("winPanel"));
		Play.Wait(2.1f);
		Assert.True(Play.On("winPanel"));
		Assert.True(Play.On("star1"));
		Assert.Equal("Stone", Scenes.Find("mainCamera").tag);
		Assert.Equal("MainCamera", Scenes.Find("UICamera").tag);
		Play.Wait(1);
		Assert.True(Play.On("star2"));
		Assert.True(Play.On("star3"));
	}

	[Fact]
	public void LevelOneGivesItsTimeStarUpTo270SecondsAndItsHealthStarFrom60Percent()
	{
		Play.Load(2, ("LevelCount", 1), ("PlayerHealth", 59f), ("PlayerMax", 100f));
		// 271 one-second frames leave at most 29 of the 300 seconds, so over 270 seconds are used
		// and the time star is lost; 59 percent health also loses the health star.
		for (int second = 0; second < 271; second++)
		{
			Engine.RunFrame(1);
		}

		PlayerPrefs.SetInt("EnemyKilled", 2);
		Play.Wait(3.1f);

		Assert.Equal(0, PlayerPrefs.GetInt("L1S2") + PlayerPrefs.GetInt("L1S3"));
		Assert.False(Play.On("star2"));
		Assert.False(Play.On("star3"));
	}

	[Fact]
	public void FromLevelTwoTheStarsAreHealthAndThreeHeadshots()
	{
		// From level 2 on, the two extra stars need 60 percent health and three headshots; level
		// 12 has seven enemies.
		Play.Load(2, ("LevelCount", 12), ("PlayerHealth", 60f), ("PlayerMax", 100f));
		PlayerPrefs.SetInt("HeadShots", 3);
		PlayerPrefs.SetInt("EnemyKilled", 7);
		Play.Wait(0);
		Assert.Equal(1, PlayerPrefs.GetInt("L12S2"));
		Assert.Equal(1, PlayerPrefs.GetInt("L12S3"));

		Play.Load(2, ("LevelCount", 12), ("PlayerHealth", 59f), ("PlayerMax", 100f));
		PlayerPrefs.SetInt("HeadShots", 2);
		PlayerPrefs.SetInt("EnemyKilled", 7);
		Play.Wait(0);
		// Missing both stars still completes the level.
		Assert.Equal(1, PlayerPrefs.GetInt("level12"));
		Assert.Equal(0, PlayerPrefs.GetInt("L12S2") + PlayerPrefs.GetInt("L12S3"));
	}

	[Fact]
	public void TheRatePromptComesOnLevelThreeUntilRated()
	{
		Play.Load(2, ("LevelCount", 3));
		PlayerPrefs.SetInt("EnemyKilled", 3);
		Play.Wait(2.1f);
		Assert.True(Play.On("rateU"));

		Play.Load(2, ("LevelCount", 3), ("rated", 1));
		PlayerPrefs.SetInt("EnemyKilled", 3);
		Play.Wait(2.1f);
		Assert.False(Play.On("rateU"));
	}

	[Fact]
	public void PauseStopsTheClockAndSwapsCamerasUntilResumed()
	{
		Play.Load(2, ("LevelCount", 1));
		GameController level = Scenes.Script<GameController>();
		TouchControlPanelUnityUiAddOn touch = Scenes.Find("inspectorVar").GetComponent<TouchControlPanelUnityUiAddOn>();

		level.OnPause();
		// Pausing sets timeScale to 0, so CountDown's Update subtracts nothing.
		float left = CountDown.timeLeft;
		Play.Wait(1);
		Assert.Equal(left, CountDown.timeLeft);
		Assert.True(Play.On("pausePanell"));
		Assert.False(touch.enabled);
		Assert.Equal("Stone", Scenes.Find("mainCamera").tag);
		Assert.Equal("MainCamera", Scenes.Find("UICamera").tag);
		level.OnPauseResume();
		Assert.Equal("MainCamera", Scenes.Find("mainCamera").tag);
		// Resuming restores both tags, putting UICamera back to UICam.
		Assert.Equal("UICam", Scenes.Find("UICamera").tag);
		Assert.True(touch.enabled);
		Assert.False(Play.On("pausePanell"));
		Play.Wait(1);
		Assert.True(CountDown.timeLeft < left);
	}

	[Fact]
	public void QuitGoesToTheMenuAndRestartToTheLevelPanel()
	{
		Play.Load(2, ("LevelCount", 1));
		Scenes.Script<GameController>().OnPauseQuit();
		Play.Wait(0);
		Assert.Equal(0, Engine.scene);
		Assert.True(Play.On("Main1"));

		Play.Load(2, ("LevelCount", 1));
		// Pausing first shows that restart puts timeScale back to 1.
		Scenes.Script<GameController>().OnPause();
		Scenes.Script<GameController>().OnPauseRestart();
		Play.Wait(0);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Play.On("LevelPanel"));
	}

	[Fact]
	public void AfterTheWinRestartReturnsToTheSameLevelsPanel()
	{
		Play.Load(2, ("LevelCount", 4));
		Scenes.Script<GameController>().OnWinRestart();
		Play.Wait(0);

		Assert.True(Play.On("LevelPanel"));
		Assert.Equal(4, PlayerPrefs.GetInt("LevelCount"));
	}

	[Fact]
	public void NextLevelNeedsTheChapterStarsFromLevelTen()
	{
		// Level 10 needs 22 stars and level 20 needs 23; with fewer, LevelCount stays the same and
		// InGameL becomes 1. Level 30 stays at 30.
		Assert.Equal((10, 0), Next(9, 0));
		Assert.Equal((10, 1), Next(10, 21));
		Assert.Equal((11, 0), Next(10, 22));
		Assert.Equal((20, 1), Next(20, 22));
		Assert.Equal((21, 0), Next(20, 23));
		Assert.Equal((30, 0), Next(30, 30));
	}

	static (int level, int inGameL) Next(int level, int stars)
	{
		Play.Load(2, ("LevelCount", level));
		// Star k goes to level first + k / 3 in slot k % 3 + 1, so 22 stars fill levels first to
		// first + 6 and one slot of first + 7.
		int first = level < 20 ? 1 : 11;
		for (int star = 0; star < stars; star++)
		{
			PlayerPrefs.SetInt("L" + (first + star / 3) + "S" + (star % 3 + 1), 1);
		}
		Scenes.Script<GameController>().OnWinNext();
		return (PlayerPrefs.GetInt("LevelCount"), PlayerPrefs.GetInt("InGameL"));
	}

	[Fact]
	public void TheVideoAdAndRateButtonsOpenTheirStorePages()
	{
		Play.Load(2, ("LevelCount", 1));
		GameController level = Scenes.Script<GameController>();
		// rateU starts inactive, so it is turned on here to show that OnRate hides it.
		Scenes.Find("rateU").SetActive(true);

		Assert.Contains("open URL: https://play.google.com/store/apps/details?id=com.example.appone", Play.Printed(level.OnVideoAd));
		Assert.Contains("open URL: https://play.google.com/store/apps/details?id=com.example.apptwo", Play.Printed(level.OnRate));
		Assert.False(Play.On("rateU"));
	}

	[Fact]
	public void ThePlayerSpawnsAtTheSpawnPoint()
	{
		// PlayerSpawn is moved before the level starts, and the player clone is expected at y = 5.
		Play.Load(2, () => Scenes.Find("PlayerSpawn").transform.position = new Vector3(0, 5, 0), ("LevelCount", 1));

		Assert.Equal(5, Scenes.Find("player(Clone)").transform.position.y);
	}
}

/*
 * Checks what the level does on start from saved prefs: the spawn point, enemy count and mission
 * texts that level 5 picks, the grenade count that Start shows, and the two-second gap between
 * health packs.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class LevelStartTests
{
	[Fact]
	public void TheSavedLevelPicksSpawnPointEnemiesAndMissionTexts()
	{
		// Index 4 is moved to x = 4 before the level starts, so a clone at x = 4 shows that
		// LevelCount 5 uses Players[4].
		Play.Load(2, () => Scenes.Find("Players[4]").transform.position = new Vector3(4, 0, 0), ("LevelCount", 5));
		Play.Wait(0);

		Assert.Equal(4, Scenes.Find("playerPrefab(Clone)").transform.position.x);
		Assert.Equal(4, PlayerPrefs.GetInt("TotalEnemies"));
		Assert.Equal("Over 50% HP", Play.Text("mission2"));
		Assert.Equal("4 HeadShots", Play.Text("mission3"));
		Assert.True(Play.On("spawner"));
		Assert.True(Play.On("tapStart"));
		Scenes.Script<GameController>().TapClick();
		Assert.False(Play.On("tapStart"));
	}

	[Fact]
	public void StartShowsTheGernadeCount()
	{
		Play.Load(0, ("gernade", 3));
		// Builds the level objects alongside the menu's objects without running a frame, so Start
		// is invoked by reflection below.
		Scenes.Level();
		GameController level = Scenes.Script<GameController>();

		typeof(GameController).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(level, null);

		Assert.Equal("3", Play.Text("grenadeCount"));
		Assert.True(Play.On("gernadeButton"));
	}

	[Fact]
	public void ASecondHealthPackWaitsTwoSeconds()
	{
		Play.Load(2, ("LevelCount", 1), ("health", 3));
		GameController level = Scenes.Script<GameController>();

		level.OnHealth();
		// A second pack within two seconds spends nothing, so health stays at 2 until the 2.1
		// second wait.
		level.OnHealth();
		Assert.Equal(2, PlayerPrefs.GetInt("health"));
		Play.Wait(2.1f);
		level.OnHealth();
		Assert.Equal(1, PlayerPrefs.GetInt("health"));
		Assert.Equal("1", Play.Text("healthCount"));
	}
}

/*
 * Checks that Level3 saves LevelCount 3 and, after one frame, loads build index 1.
 */
using UnityEngine;
using Xunit;

public class LevelTestTests
{
	[Fact]
	public void Level3SavesTheLevelAndLoadsTheLoadingScene()
	{
		Play.Load(0);

		Scenes.Script<LevelTest>().Level3();
		Play.Wait(0);

		Assert.Equal(3, PlayerPrefs.GetInt("LevelCount"));
		Assert.Equal(1, Engine.scene);
	}
}

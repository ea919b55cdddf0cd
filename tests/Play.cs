using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene as the host does, from empty PlayerPrefs, and runs its frames.</summary>
static class Play
{
	public static void Load(int index, params (string key, int value)[] prefs)
	{
		PlayerPrefs.DeleteAll();
		foreach ((string key, int value) in prefs)
		{
			PlayerPrefs.SetInt(key, value);
		}
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Billing.Store.AnswerPaid(false);
		Scenes.Register();
		Application.LoadLevel(index);
		Engine.RunFrame(Scenes.Frame);
	}

	/// <summary>Runs frames for that many seconds, at least one.</summary>
	public static void Wait(float seconds)
	{
		for (float t = 0; t < seconds || t == 0; t += Scenes.Frame)
		{
			Engine.RunFrame(Scenes.Frame);
		}
	}

	public static bool On(string name)
	{
		return Scenes.Find(name).activeSelf;
	}

	public static string Text(string name)
	{
		return Scenes.Find(name).GetComponent<UnityEngine.UI.Text>().text;
	}
}

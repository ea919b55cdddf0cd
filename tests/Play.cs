using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads a scene as the host does, from these PlayerPrefs alone, and runs its frames.</summary>
static class Play
{
	public static void Load(int index, params (string key, object value)[] prefs)
	{
		Load(index, null, prefs);
	}

	/// <summary>built runs right after the scene's builder, before the first frame.</summary>
	public static void Load(int index, Action built, params (string key, object value)[] prefs)
	{
		PlayerPrefs.DeleteAll();
		foreach ((string key, object value) in prefs)
		{
			if (value is int number)
			{
				PlayerPrefs.SetInt(key, number);
			}
			else
			{
				PlayerPrefs.SetFloat(key, (float)value);
			}
		}
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Billing.Store.AnswerPaid(false);
		Scenes.Register();
		Action builder = Scenes.Builders[index];
		Engine.RegisterScene(index, () => { builder(); built?.Invoke(); });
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

	/// <summary>What the action printed on standard output.</summary>
	public static string Printed(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return printed.ToString();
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

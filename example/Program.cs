/*
 * Drives the game from standard input. Main registers each scene builder with Engine, wrapped so
 * that every load also stores a Snapshot in before, then queues build index 0 and runs a first
 * frame labelled "start". Every non-blank line that does not start with # goes through Run, which
 * snapshots the objects and PlayerPrefs, runs the command and prints each key that is new or
 * changed. Command handles show, hide, wait and set itself and passes any other word to Press,
 * which invokes the single script that has that public parameterless method.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host: it plays the engine's part. It loads build index 0, then reads one command a line:
/// a handler name (Script.Handler where two scripts share it), "show NAME" / "hide NAME",
/// "wait S" or "set KEY VALUE", and prints what each command changed.
/// </summary>
public static class Program
{
	/// <summary>
	/// Values taken right after the latest builder ran; when a command loads a scene, Run diffs
	/// object keys against these, so the new scene's objects are not all printed as changes.
	/// </summary>
	static Dictionary<string, string> before;

	public static void Main()
	{
		foreach (Action builder in Scenes.Builders)
		{
			// The wrapper snapshots before any Start runs, because RunFrame calls the builder
			// ahead of the Start loop, so whatever Start changes is printed.
			Engine.RegisterScene(Array.IndexOf(Scenes.Builders, builder), () => { builder(); before = Snapshot(); });
		}
		// This only queues the load; the first RunFrame inside Run builds the menu.
		Application.LoadLevel(0);
		Run(() => Engine.RunFrame(Scenes.Frame), "start");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length > 0 && !line.StartsWith("#"))
			{
				// RemoveEmptyEntries drops the words that repeated spaces would leave, and the
				// trimmed line is non-empty, so words[0] always exists.
				Run(() => Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)), line);
			}
		}
	}

	static void Run(Action command, string line)
	{
		Console.WriteLine("> " + line);
		int scene = Engine.scene;
		Dictionary<string, string> old = Snapshot();
		try
		{
			command();
		}
		catch (Exception e)
		{
			// A failed command, such as a bad number or Press's ArgumentException, is printed, and
			// whatever it changed before failing is still reported below.
			Console.WriteLine("  error: " + e.Message);
		}
		if (Engine.scene != scene)
		{
			Console.WriteLine("  scene " + Engine.scene + " loaded");
			// PlayerPrefs keys keep their values from before the command, because prefs outlive a
			// load and their changes must still print.
			foreach (KeyValuePair<string, string> built in before)
			{
				if (!built.Key.StartsWith("PlayerPrefs "))
				{
					old[built.Key] = built.Value;
				}
			}
		}
		foreach (KeyValuePair<string, string> entry in Snapshot())
		{
			if (!old.TryGetValue(entry.Key, out string value) || value != entry.Value)
			{
				Console.WriteLine("  " + entry.Key + ": " + entry.Value);
			}
		}
	}

	static void Command(string[] words)
	{
		switch (words[0])
		{
		case "show":
		case "hide":
			Scenes.Find(words[1]).SetActive(words[0] == "show");
			break;
		case "wait":
			// For "wait 0.05" the loop runs frames at t = 0, 0.02 and 0.04, so three frames; "wait
			// 0" runs none.
			for (float t = 0; t < float.Parse(words[1], CultureInfo.InvariantCulture); t += Scenes.Frame)
			{
				Engine.RunFrame(Scenes.Frame);
			}
			return;
		case "set":
			// "set MouseS 1" stores an int, which GetFloat reads as 0; write "1.0" to store a
			// float.
			if (int.TryParse(words[2], out int number))
			{
				PlayerPrefs.SetInt(words[1], number);
			}
			else
			{
				PlayerPrefs.SetFloat(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
			}
			break;
		default:
			Press(words[0]);
			break;
		}
		// The extra frame lets a queued scene load, Start on newly shown objects and due
		// coroutines take effect before Run diffs.
		Engine.RunFrame(Scenes.Frame);
	}

	/// <summary>Calls the public handler on the script in the scene, as a button does.</summary>
	static void Press(string handler)
	{
		string[] parts = handler.Split('.');
		string method = parts[parts.Length - 1];
		List<MonoBehaviour> found = new List<MonoBehaviour>();
		foreach (GameObject o in Engine.Objects)
		{
			MonoBehaviour script = o.GetComponent<MonoBehaviour>();
			// A bare handler name matches any script type. DeclaredOnly means a method inherited
			// from a base class does not count.
			if (script != null && (parts.Length == 1 || script.GetType().Name == parts[0])
				&& script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes) != null)
			{
				found.Add(script);
			}
		}
		if (found.Count != 1)
		{
			throw new ArgumentException(found.Count == 0 ? "no script has " + handler : handler + " is on several scripts: name one, as Script." + method);
		}
		try
		{
			found[0].GetType().GetMethod(method, Type.EmptyTypes).Invoke(found[0], null);
		}
		catch (TargetInvocationException e)
		{
			throw e.InnerException;
		}
	}

	/// <summary>The scene, each object on or off, texts, fills, slider values and PlayerPrefs.</summary>
	static Dictionary<string, string> Snapshot()
	{
		Dictionary<string, string> values = new Dictionary<string, string>();
		foreach (GameObject o in Engine.Objects)
		{
			// Keys are object names, so objects that share a name share one entry and the last one
			// wins.
			values[o.name] = o.activeSelf ? "on" : "off";
			Text text = o.GetComponent<Text>();
			Image image = o.GetComponent<Image>();
			Slider slider = o.GetComponent<Slider>();
			if (text != null)
			{
				values[o.name + " text"] = text.text;
			}
			if (image != null)
			{
				values[o.name + " fill"] = image.fillAmount.ToString(CultureInfo.InvariantCulture);
			}
			if (slider != null)
			{
				values[o.name + " value"] = slider.value.ToString(CultureInfo.InvariantCulture);
			}
		}
		foreach (KeyValuePair<string, object> pref in Engine.Prefs)
		{
			values["PlayerPrefs " + pref.Key] = Convert.ToString(pref.Value, CultureInfo.InvariantCulture);
		}
		return values;
	}
}

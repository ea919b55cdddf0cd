using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using ControlFreak2;

/// <summary>
/// Builds the three scenes in code, as the editor would have laid them out: each script on its
/// object, and every public field of theirs filled with an object named after the field, or with
/// the object that several fields share. Objects that the scene shows later start inactive.
/// </summary>
public static class Scenes
{
	/// <summary>The length of one frame in seconds.</summary>
	public const float Frame = 0.02f;

	// Fields that point at an object of another name, looked up as "Script.field", then "field".
	static readonly Dictionary<string, string> sharedNames = new Dictionary<string, string> {
		["backMain"] = "Main1", ["main1"] = "Main1", ["frontMain"] = "Main2", ["main2"] = "Main2",
		["levelMain"] = "LevelPanel", ["levelPanel"] = "LevelPanel",
		["leftButton"] = "left", ["rightButton"] = "right",
		["missionPanel"] = "missionSelection", ["LevelController.loadingPanel"] = "missionSelection", ["loadingScript"] = "missionSelection",
		["weaponStoreInit"] = "weaponStore", ["weaponBuy"] = "weaponStore", ["weaponData"] = "weaponStore",
		["WeaponController.rifleEquiped"] = "shopRifleEquiped", ["weaponUpgrade"] = "RupgradePanel",
	};

	// How many entries each array field gets: as many as the scripts index.
	static readonly Dictionary<string, int> lengths = new Dictionary<string, int> {
		["locks"] = 29, ["Players"] = 30,
		["primaryWeapon"] = 7, ["riflesModel"] = 7, ["rifleOwned"] = 7, ["rifleEquiped"] = 7, ["rifleLocked"] = 7,
		["riflePower"] = 7, ["rifleNames"] = 7, ["rifleHightLight"] = 7,
		["secondaryWeapon"] = 6, ["ShotGunModels"] = 6, ["shotGunOwned"] = 6, ["shotGunEquiped"] = 6, ["shotGunLocked"] = 6,
		["shotGunPower"] = 6, ["shotGunNames"] = 6, ["shotGunHighLight"] = 6,
		["rifleBuy"] = 4, ["sniperBuy"] = 4, ["rifleUpgrade"] = 4, ["sniperUpgrade"] = 4,
		["rifleEquip"] = 5, ["WeaponController.rifleEquiped"] = 5, ["sniperEquip"] = 5, ["sniperEquiped"] = 5,
	};

	static readonly HashSet<string> startInactive = new HashSet<string> {
		"LevelPanel", "chapter2", "chapter3", "left", "inAppLevel", "crossAd", "unlockWeapons", "unlockLevels", "goldBuy",
		"missionSelection", "loadingPanel", "LoadingCont", "weaponStore", "weaponBuyPanel",
		"unlockWeapon", "permissionPanel", "primaryWeapon", "secondaryWeapon", "riflesModel", "ShotGunModels",
		"rifleOwned", "shotGunOwned", "rifleUpgrade", "sniperUpgrade", "cashPanel", "goldPanel", "energyPanel",
		"rewardedPanel", "particles", "RupgradePanel",
		"winPanel", "pausePanell", "star1", "star2", "star3", "tapStart", "sensPanel", "rateU", "loadingText",
		"spawner", "winSound", "web", "burstFire",
	};

	static Dictionary<string, GameObject> named;

	/// <summary>The builder of each build index.</summary>
	public static readonly Action[] Builders = { Menu, Loading, Level };

	public static void Register()
	{
		for (int index = 0; index < Builders.Length; index++)
		{
			Engine.RegisterScene(index, Builders[index]);
		}
	}

	/// <summary>Build index 0: main menu, level select, briefing, both stores and the loading object.</summary>
	public static void Menu()
	{
		named = new Dictionary<string, GameObject>();
		Make("cam").tag = "MainCamera";
		Make("cam").AddComponent<AudioSource>();
		Fill(Make("MainUIController").AddComponent<MainUIController>(),
			Make("LevelPanel").AddComponent<LevelController>(),
			Make("missionSelection").AddComponent<MissionController>(),
			Make("weaponStore").AddComponent<WeaponData>(),
			Make("weaponBuyPanel").AddComponent<WeaponController>(),
			Make("updater").AddComponent<UpdateGold>(),
			Make("iapControl").AddComponent<IAPManager>(),
			Make("LevelTest").AddComponent<LevelTest>(),
			Make("LoadingCont").AddComponent<LoadingController>());
	}

	/// <summary>Build index 1: the loading screen.</summary>
	public static void Loading()
	{
		named = new Dictionary<string, GameObject>();
		Fill(Make("LoadingController").AddComponent<LoadingController>());
	}

	/// <summary>Build index 2: the level, with a 300 second clock.</summary>
	public static void Level()
	{
		named = new Dictionary<string, GameObject>();
		Make("mainCamera").tag = "MainCamera";
		Make("inspectorVar").AddComponent<TouchControlPanelUnityUiAddOn>();
		CountDown clock = Make("CountDown").AddComponent<CountDown>();
		clock.time = 300;
		Fill(Make("GameController").AddComponent<GameController>(), clock, Make("PlayerSpawn").AddComponent<PlayerSpawn>());
	}

	/// <summary>The object of that name in the scene loaded now, or null.</summary>
	public static GameObject Find(string name)
	{
		foreach (GameObject o in Engine.Objects)
		{
			if (o.name == name)
			{
				return o;
			}
		}
		return null;
	}

	/// <summary>The first script of that type in the scene loaded now, or null.</summary>
	public static T Script<T>() where T : MonoBehaviour
	{
		foreach (GameObject o in Engine.Objects)
		{
			T script = o.GetComponent<T>();
			if (script != null)
			{
				return script;
			}
		}
		return null;
	}

	static GameObject Make(string name)
	{
		if (!named.TryGetValue(name, out GameObject o))
		{
			o = named[name] = new GameObject(name);
			o.SetActive(!startInactive.Contains(name.Split('[')[0]));
		}
		return o;
	}

	static void Fill(params MonoBehaviour[] scripts)
	{
		foreach (MonoBehaviour script in scripts)
		{
			string type = script.GetType().Name;
			foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				string name = sharedNames.GetValueOrDefault(type + "." + field.Name, sharedNames.GetValueOrDefault(field.Name, field.Name));
				if (field.FieldType.IsArray)
				{
					int length = lengths.GetValueOrDefault(type + "." + field.Name, lengths.GetValueOrDefault(field.Name));
					Array array = Array.CreateInstance(field.FieldType.GetElementType(), length);
					for (int i = 0; i < length; i++)
					{
						array.SetValue(Value(field.FieldType.GetElementType(), name + "[" + i + "]"), i);
					}
					field.SetValue(script, array);
				}
				else if (typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType))
				{
					field.SetValue(script, Value(field.FieldType, name));
				}
			}
		}
	}

	static object Value(Type type, string name)
	{
		if (type == typeof(GameObject))
		{
			return Make(name);
		}
		if (!typeof(Component).IsAssignableFrom(type))
		{
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		GameObject holder = Make(name);
		object component = typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(type).Invoke(holder, null);
		return component ?? typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(holder, null);
	}
}

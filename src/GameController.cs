/*
 * Runs one mission scene of a level-based shooter. Start reads the saved level number from
 * PlayerPrefs, spawns the player at that level's spawn point, stores the enemy target, picks the
 * fire button and fills in the mission text. Update polls PlayerPrefs every frame for kills,
 * grenades and health. Once kills reach the target, it starts the win sequence, which records
 * stars, cash and gold and then shows the win panel and, on some levels, a rating prompt.
 * PlayerPrefs is the state shared with the rest of the game, while the public bools carry button
 * presses out of this class. The pause, win and quit handlers swap camera tags, toggle HUD objects
 * and Time.timeScale, and reload scene 0 with the InGame or InGameL flag set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ControlFreak2;

/// <summary>
/// Holds the Inspector references for the HUD and scene, the per-run counters, and every UI button
/// handler of the mission scene; it must sit on an object in the scene so that Start and Update
/// run.
/// </summary>
public class GameController : MonoBehaviour
{


	/// <summary>
	/// These input flags are set to true by the button handlers below; within this class only fire
	/// is reset (by OnPointerUp), so gernade, reload, crouch, next, view and gunView stay true
	/// until other code changes them.
	/// </summary>
	public bool gernade;
	public bool fire;
	public bool reload;
	public bool crouch;
	public bool next;
	public bool view;
	public bool gunView;
	public bool health;
	/// <summary>
	/// Enables the enemy spawner at the end of the current frame, which puts it after the player
	/// instance created in the same Start call, whichever order the switch case starts the
	/// coroutine and calls Instantiate.
	/// </summary>
	IEnumerator Waiter()
	{
		yield return new WaitForEndOfFrame ();
		spawner.SetActive (true);
	}

	/// <summary>
	/// Shows the tap-to-start overlay at the end of Start's frame; TapClick hides it again.
	/// </summary>
	IEnumerator tapper()
	{
		yield return new WaitForEndOfFrame ();
		tapStart.SetActive (true);
	}
	/// <summary>
	/// Opens an external store page through Application.OpenURL; the game state is left unchanged.
	/// </summary>
	public void OnVideoAd(){
		UnityEngine.Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.appone");

	}
	/// <summary>
	/// Dismisses the tap-to-start overlay and sets timeScale to 1, the same value Start already
	/// set, so play continues at normal speed.
	/// </summary>
	public void TapClick()
	{
		tapStart.SetActive (false);
		Time.timeScale = 1;
	
	}
	/// <summary>
	/// Freezes the game with timeScale 0 while the sensitivity panel is open; OnContinue is the
	/// matching call that restores time and hides the panel.
	/// </summary>
	public void OnSensClick()
	{
		Time.timeScale = 0;
		sensPanel.SetActive (true);
	}
	public void OnContinue()
	{
		Time.timeScale = 1;
		sensPanel.SetActive (false);
	}
	/// <summary>
	/// Level read from PlayerPrefs "LevelCount" in Start; the spawn point, enemy target, mission
	/// text and rewards all depend on it, and only values 1 to 30 match a case.
	/// </summary>
	int levelNumber;
	/// <summary>
	/// Updated every frame from PlayerPrefs "TotalEnemies" and compared with enemiesKilled to
	/// detect the win.
	/// </summary>
	int totalEnemies;
	int enemiesKilled;
	/// <summary>
	/// Set in Start and cleared the first time the win condition holds, so the win sequence and
	/// rating prompt start once per scene.
	/// </summary>
	bool once;

	public GameObject winPanel;
	public GameObject roadblock1,roadblock2,nightLight,dayLight,spawner;
	public GameObject dayLight1, nightLight1,dayLight3;
	public GameObject roadb1, roadb2, nightL;
	public GameObject blockC2_1, blockC2_2, blockC2_3, blockC2_4;
	public GameObject blockC3_1, blockC3_2, blockC3_3, blockC3_4, blockC3_5;
	/// <summary>
	/// Spawn points indexed by level minus one, so level 30 needs at least 30 entries; only their
	/// position and rotation are used.
	/// </summary>
	public GameObject [] Players;
	public GameObject [] Environment;
	public GameObject InGameUI,rateU,pausePanell;
	/// <summary>
	/// Shows kills against the target, e.g. "1 / 3" on level 3 after one kill.
	/// </summary>
	public Text numberEnemies;
	public Text grenadeCount,healthCount;
	public bool healthInc;
	public Text mission1, mission2, mission3;
	public Text cash, gold;
	/// <summary>
	/// Star icons on the win panel: star1 is shown on every win, and star2 and star3 only when this
	/// run set their PlayerPrefs flags.
	/// </summary>
	public GameObject star1, star2, star3;
	/// <summary>
	/// In this class only mouseSlider is read and written; it mirrors PlayerPrefs "MouseS" in both
	/// directions.
	/// </summary>
	public Slider mouseSens, mouseSens1;
	int value;
	public GameObject Circle, panel, tapStart;
	/// <summary>
	/// Only one of these two fire buttons is left active, depending on whether the selected
	/// weapon's "R{n}B" key equals 1.
	/// </summary>
	public GameObject burstFire, simpleFire;
	/// <summary>
	/// The HUD buttons that OnFire and OnPointerDown show and OnCrouch hides, all together as one
	/// group.
	/// </summary>
	public GameObject sit, zoom, reloader, gunChange, gernader, gernadeCount, bulleteCount;
	public GameObject sensPanel;
	public Material [] skyScene;
	Color myColor;
	/// <summary>
	/// web is shown and the touch add-on disabled on pause and win only when "ADSUNLOCK" is not 1.
	/// </summary>
	public GameObject gernadeButton, winSound, playerControl, loadingText, mipmap, ingame, native, web;
	/// <summary>
	/// UICamera takes over the MainCamera tag on pause and win; inspectorVar must carry a
	/// TouchControlPanelUnityUiAddOn component, which those handlers look up with GetComponent.
	/// </summary>
	public GameObject UICamera, mainCamera, inspectorVar, playerPrefab;
	public Slider mouseSlider;
	public bool failOnce;

	void Start ()
	{
		// Starts the UI camera on the "UICam" tag so the scene camera keeps "MainCamera" during
		// play; pause and win swap the two.
		UICamera.tag = "UICam";
		// PlayerPrefs returns 0 for a missing key, which matches no case, so no player is spawned,
		// the spawner stays off and "TotalEnemies" keeps whatever value it had stored before.
		levelNumber = PlayerPrefs.GetInt ("LevelCount");

		// Each case places the player at Players[level - 1] and stores an enemy target of (level +
		// 1) / 2 + 1 in integer math: level 1 and 2 give 2, level 3 gives 3, and level 29 and 30
		// give 16.
		switch (levelNumber) {
		case 1:

			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [0].transform.position, Players [0].transform.rotation);

			PlayerPrefs.SetInt ("TotalEnemies", 2);
			break;
		case 2:

			Instantiate (playerPrefab, Players [1].transform.position, Players [1].transform.rotation);
			StartCoroutine (Waiter());
			PlayerPrefs.SetInt ("TotalEnemies", 2);
			break;
		case 3:
			StartCoroutine (Waiter());

			Instantiate (playerPrefab, Players [2].transform.position, Players [2].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 3);
			break;
		case 4:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [3].transform.position, Players [3].transform.rotation);

			PlayerPrefs.SetInt ("TotalEnemies", 3);
			break;
		case 5:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [4].transform.position, Players [4].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 4);
			break;
		case 6:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [5].transform.position, Players [5].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 4);
			break;
		case 7:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [6].transform.position, Players [6].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 5);
			break;
		case 8:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [7].transform.position, Players [7].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 5);
			break;
		case 9:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [8].transform.position, Players [8].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 6);
			break;
		case 10:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [9].transform.position, Players [9].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 6);
			break;
		case 11:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [10].transform.position, Players [10].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 7);
			break;
		case 12:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [11].transform.position, Players [11].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 7);
			break;
		case 13:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [12].transform.position, Players [12].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 8);
			break;
		case 14:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [13].transform.position, Players [13].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 8);
			break;
		case 15:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [14].transform.position, Players [14].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 9);
			break;
		case 16:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [15].transform.position, Players [15].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 9);
			break;
		case 17:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [16].transform.position, Players [16].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 10);
			break;
		case 18:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [17].transform.position, Players [17].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 10);
			break;
		case 19:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [18].transform.position, Players [18].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 11);
			break;
		case 20:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [19].transform.position, Players [19].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 11);
			break;
		case 21:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [20].transform.position, Players [20].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 12);
			break;
		case 22:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [21].transform.position, Players [21].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 12);
			break;
		case 23:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [22].transform.position, Players [22].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 13);
			break;
		case 24:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [23].transform.position, Players [23].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 13);
			break;
		case 25:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [24].transform.position, Players [24].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 14);
			break;
		case 26:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [25].transform.position, Players [25].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 14);
			break;
		case 27:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [26].transform.position, Players [26].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 15);
			break;
		case 28:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [27].transform.position, Players [27].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 15);
			break;
		case 29:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [28].transform.position, Players [28].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 16);
			break;
		case 30:
			StartCoroutine (Waiter());
			Instantiate (playerPrefab, Players [29].transform.position, Players [29].transform.rotation);
			PlayerPrefs.SetInt ("TotalEnemies", 16);
			break;
		}
		// Hides the grenade button and its counter when none are owned; OnFire, OnPointerDown and
		// OnCrouch still toggle gernadeCount later.
		if (PlayerPrefs.GetInt ("gernade") == 0) {
			gernadeButton.SetActive (false);
			gernadeCount.SetActive (false);
		}
		// Resets timeScale to 1 because it keeps its value across scene loads, and this scene can
		// be entered right after a pause left it at 0.
		myColor = new Color();
		Time.timeScale = 1;
		// Chooses burst or single fire for the primary weapon; a weapon id outside 1 to 5 leaves
		// both buttons as they are in the scene.
		switch(PlayerPrefs.GetInt("PrimaryWeapon")){
		case 1:
			if (PlayerPrefs.GetInt ("R1B") == 1) {
				simpleFire.SetActive (false);
				burstFire.SetActive (true);

			} else {
				simpleFire.SetActive (true);
				burstFire.SetActive (false);
			}
			break;
		case 2:
			if (PlayerPrefs.GetInt ("R2B") == 1) {
				simpleFire.SetActive (false);
				burstFire.SetActive (true);

			} else {
				simpleFire.SetActive (true);
				burstFire.SetActive (false);
			}
			break;
		case 3:
			if (PlayerPrefs.GetInt ("R3B") == 1) {
				simpleFire.SetActive (false);
				burstFire.SetActive (true);

			} else {
				simpleFire.SetActive (true);
				burstFire.SetActive (false);
			}
			break;
		case 4:
			if (PlayerPrefs.GetInt ("R4B") == 1) {
				simpleFire.SetActive (false);
				burstFire.SetActive (true);

			} else {
				simpleFire.SetActive (true);
				burstFire.SetActive (false);
			}
			break;
		case 5:
			if (PlayerPrefs.GetInt ("R5B") == 1) {
				simpleFire.SetActive (false);
				burstFire.SetActive (true);

			} else {
				simpleFire.SetActive (true);
				burstFire.SetActive (false);
			}
			break;
		}
		// Repeats the choice for the secondary weapon; when its id is 1 to 5 this switch runs
		// last, so its choice is the one left active.
		switch(PlayerPrefs.GetInt("SecondaryWeapon")){
		case 1:
			if (PlayerPrefs.GetInt ("R1B") == 1) {
				simpleFire.SetActive (false);
				burstFire.SetActive (true);

			} else {
				simpleFire.SetActive (true);
				burstFire.SetActive (false);
			}
			break;
		case 2:
			if (PlayerPrefs.GetInt ("R2B") == 1) {
				simpleFire.SetActive (false);
				burstFire.SetActive (true);

			} else {
				simpleFire.SetActive (true);
				burstFire.SetActive (false);
			}
			break;
		case 3:
			if (PlayerPrefs.GetInt ("R3B") == 1) {
				simpleFire.SetActive (false);
				burstFire.SetActive (true);

			} else {
				simpleFire.SetActive (true);
				burstFire.SetActive (false);
			}
			break;
		case 4:
			if (PlayerPrefs.GetInt ("R4B") == 1) {
				simpleFire.SetActive (false);
				burstFire.SetActive (true);

			} else {
				simpleFire.SetActive (true);
				burstFire.SetActive (false);
			}
			break;
		case 5:
			if (PlayerPrefs.GetInt ("R5B") == 1) {
				simpleFire.SetActive (false);
				burstFire.SetActive (true);

			} else {
				simpleFire.SetActive (true);
				burstFire.SetActive (false);
			}
			break;
		}
		value = 1;
		// Loads the saved sensitivity into the slider before Update begins writing the slider back
		// to "MouseS" every frame; reversing this order would overwrite the saved value with the
		// slider's default.
		mouseSlider.value = PlayerPrefs.GetFloat ("MouseS");
		// Clears the per-run star and headshot keys so winPanelScene only sees what this run
		// earned; stars earned earlier are kept under the separate "L{n}S{k}" keys.
		PlayerPrefs.SetInt ("star2", 0);
		PlayerPrefs.SetInt ("star3", 0);
		PlayerPrefs.SetInt ("HeadShots", 0);
		// Both item cooldowns start open, so the first grenade or health use is accepted right
		// away.
		gernade1 = true;
		health1 = true;
		once = true;
		 // Switches the audio output to surround; AudioSettings.Reset is the call that applies the
		 // changed configuration.
		 AudioConfiguration config= AudioSettings.GetConfiguration();
		config.speakerMode = AudioSpeakerMode.Surround;
		AudioSettings.Reset(config);
		// Zeroes the kill counter before Update compares it to the target, so leftover kills
		// cannot end the level at once.
		PlayerPrefs.SetInt ("EnemyKilled", 0);
		// Reads back the target written by the level switch, or the earlier stored value when no
		// case matched.
		totalEnemies = PlayerPrefs.GetInt ("TotalEnemies");
		healthCount.text = PlayerPrefs.GetInt("health").ToString();
		grenadeCount.text = PlayerPrefs.GetInt("gernade").ToString();
		// Only the text is set here; the star checks in winPanelScene use their own thresholds,
		// and a level outside 1 to 30 keeps the labels set in the scene.
		switch (levelNumber) {
		case 1:
			mission1.text = "Mission Complete";
			mission2.text = "Target Time->4:30";
			mission3.text = "Over 60% HP"; 
			break;
		case 2:
			mission1.text = "Mission Complete";
			mission2.text = "Over 60% HP";
			mission3.text = "3 HeadShots"; 
			break;
		case 3:
			mission1.text = "Mission Complete";
			mission2.text = "Target Time->3:30";
			mission3.text = "4 HeadShots"; 
			break;
		case 4:
			mission1.text = "Mission Complete";
			mission2.text = "Target Time->3:00";
			mission3.text = "Over 55% HP"; 
			break;
		case 5:
			mission1.text = "Mission Complete";
			mission2.text = "Over 50% HP";
			mission3.text = "4 HeadShots"; 
			break;
		case 6:
			mission1.text = "Mission Complete";
			mission2.text = "Over 60% HP";
			mission3.text = "4 HeadShots"; 
			break;
		case 7:
			mission1.text = "Mission Complete";
			mission2.text = "Target Time->2:30";
			mission3.text = "Over 60% HP"; 
			break;
		case 8:
			mission1.text = "Mission Complete";
			mission2.text = "Over 60% HP";
			mission3.text = "5 HeadShots"; 
			break;
		case 9:
			mission1.text = "Mission Complete";
			mission2.text = "Target Time->2:30";
			mission3.text = "5 HeadShots"; 
			break;
		case 10:
			mission1.text = "Mission Complete";
			mission2.text = "Over 60% HP";
			mission3.text = "5 HeadShots"; 
			break;
		case 11:
			mission1.text = "Mission Complete";
			mission2.text = "Target Time->3:30";
			mission3.text = "Over 40% HP"; 
			break;
		case 12:
			mission1.text = "Mission Complete";
			mission2.text = "Target Time->2:30";
			mission3.text = "5 HeadShots"; 
			break;
		case 13:
			mission1.text = "Mission Complete";
			mission2.text = "Target Time->3:30";
			mission3.text = "Over 40% HP"; 
			break;
		case 14:
			mission1.text = "Mission Complete";
			mission2.text = "Target Time->4:00";
			mission3.text = "Over 40% HP"; 
			break;
		case 15:
			mission1.text = "Mission Complete";
			mission2.text = "Target Time->3:30";
			mission3.text = "5 HeadShots"; 
			break;
		case 16:
			mission1.text = "Mission Complete";
			mission2.text = "Target Time->3:00";
			mission3.text = "Over 40% HP"; 
			break;
		case 17:
			mission1.text = "Mission Complete";
			mission2.text = "5 HeadShots";
			mission3.text = "Over 35% HP"; 
			break;
		case 18:
			mission1.text = "Mission Complete";
			mission2.text = "Target Time->02:30";
			mission3.text = "5 HeadShots"; 
			break;
		case 19:
			mission1.text = "Mission Complete";
			mission2.text = "Target Time->02:00";
			mission3.text = "Over 30% HP"; 
			break;
		case 20:
			mission1.text = "Mission Complete";
			mission2.text = "Target Time->2:00";
			mission3.text = "4 HeadShots"; 
			break;
		case 21:
			mission1.text = "Mission Complete";
			mission2.text = "Target Time->2:30";
			mission3.text = "5 HeadShots"; 
			break;
		case 22:
			mission1.text = "Mission Complete";
			mission2.text = "Target Time->2:00";
			mission3.text = "Over 30% HP"; 
			break;
		case 23:
			mission1.text = "Mission Complete";
			mission2.text = "Target Time->2:30";
			mission3.text = "6 HeadShots"; 
			break;
		case 24:
			mission1.text = "Mission Complete";
			mission2.text = "Target Time->2:00";
			mission3.text = "Over 30% HP"; 
			break;
		case 25:
			mission1.text = "Mission Complete";
			mission2.text = "Target Time->2:00";
			mission3.text = "6 HeadShots"; 
			break;
		case 26:
			mission1.text = "Mission Complete";
			mission2.text = "Target Time->2:30";
			mission3.text = "Over 30% HP"; 
			break;
		case 27:
			mission1.text = "Mission Complete";
			mission2.text = "Target Time->2:30";
			mission3.text = "7 HeadShots"; 
			break;
		case 28:
			mission1.text = "Mission Complete";
			mission2.text = "Target Time->2:30";
			mission3.text = "Over 20% HP"; 
			break;
		case 29:
			mission1.text = "Mission Complete";
			mission2.text = "Target Time->3:30";
			mission3.text = "8 HeadShots"; 
			break;
		case 30:
			mission1.text = "Mission Complete";
			mission2.text = "Target Time->3:30";
			mission3.text = "Over 20% HP"; 
			break;
		}
		// Started last, so the tap overlay appears after the spawner coroutine has been queued.
		StartCoroutine (tapper ());
	}

	/// <summary>
	/// Health and time figures that winPanelScene fills from PlayerPrefs when it scores the run.
	/// </summary>
	float playerHealth;
	float playerMaxHealth;
	float healthP;

	float timeAssigned;
	float timeEnd;
	float timeUsed;
	/// <summary>
	/// Win sequence: it records the level as done, awards stars, cash and gold, hides the play HUD,
	/// waits 2 seconds, then shows the win panel and animates the stars. It starts by setting
	/// timeScale to 1 because WaitForSeconds counts scaled time and would never end at 0.
	/// </summary>
	IEnumerator winPanelScene()
	{	Time.timeScale = 1;
		// timeUsed is the assigned time minus CountDown.timeLeft; with "Time" 300 and 40 seconds
		// left it is 260, which meets level 1's limit of 270.
		timeAssigned = PlayerPrefs.GetInt ("Time");
		timeEnd = CountDown.timeLeft;
		timeUsed = timeAssigned - timeEnd;
		playerHealth = PlayerPrefs.GetFloat ("PlayerHealth");
		playerMaxHealth = PlayerPrefs.GetFloat ("PlayerMax");
		// Health as a percentage of maximum, e.g. 75 of 100 gives 75, which passes the 60 check.
		healthP = (playerHealth / playerMaxHealth)*100;
		// For every level the first star key "L{n}S1" is set and the "cash" and "gold" totals
		// grow; cash.text and gold.text show only this level's award, not the new totals.
		switch (levelNumber) {
		case 1:
			PlayerPrefs.SetInt ("level1", 1);
			PlayerPrefs.SetInt ("L1S1", 1);
			// Level 1 scores differently from the rest: health gives star3 and time gives star2,
			// while levels 2 to 30 give star2 for health of at least 60 and star3 for at least 3
			// headshots.
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L1S3", 1);
			}
			if (timeUsed <= 270) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L1S2", 1);
			}
			// Read, add and write, so for example 1000 saved cash becomes 1150.
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 150);
			cash.text = "150";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 5);
			gold.text = "5";
			break;
		case 2:
			PlayerPrefs.SetInt ("level2", 1);
			PlayerPrefs.SetInt ("L2S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L2S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L2S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 170);
			cash.text = "170";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 7);
			gold.text = "7";
			break;
		case 3:
			PlayerPrefs.SetInt ("level3", 1);
			PlayerPrefs.SetInt ("L3S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L3S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L3S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 150);
			cash.text = "150";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 10);
			gold.text = "10";
			break;
		case 4:
			PlayerPrefs.SetInt ("level4", 1);
			PlayerPrefs.SetInt ("L4S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L4S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L4S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 170);
			cash.text = "170";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 12);
			gold.text = "12";
			break;
		case 5:
			PlayerPrefs.SetInt ("level5", 1);
			PlayerPrefs.SetInt ("L5S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L5S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L5S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 200);
			cash.text = "200";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 14);
			gold.text = "14";
			break;
		case 6:
			PlayerPrefs.SetInt ("level6", 1);
			PlayerPrefs.SetInt ("L6S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L6S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L6S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 210);
			cash.text = "210";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 16);
			gold.text = "16";
			break;
		case 7:
			PlayerPrefs.SetInt ("level7", 1);
			PlayerPrefs.SetInt ("L7S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L7S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L7S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 220);
			cash.text = "220";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 18);
			gold.text = "18";
			break;
		case 8:
			PlayerPrefs.SetInt ("level8", 1);
			PlayerPrefs.SetInt ("L8S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L8S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L8S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 230);
			cash.text = "230";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 20);
			gold.text = "20";
			break;
		case 9:
			PlayerPrefs.SetInt ("level9", 1);
			PlayerPrefs.SetInt ("L9S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L9S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L9S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 240);
			cash.text = "240";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 21);
			gold.text = "21";
			break;
		case 10:
			PlayerPrefs.SetInt ("level10", 1);
			PlayerPrefs.SetInt ("L10S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L10S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L10S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 250);
			cash.text = "250";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 22);
			gold.text = "22";
			break;
		case 11:
			PlayerPrefs.SetInt ("level11", 1);
			PlayerPrefs.SetInt ("L11S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L11S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L11S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 260);
			cash.text = "260";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 24);
			gold.text = "24";
			break;
		case 12:
			PlayerPrefs.SetInt ("level12", 1);
			PlayerPrefs.SetInt ("L12S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L12S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L12S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 270);
			cash.text = "270";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 26);
			gold.text = "26";
			break;
		case 13:
			PlayerPrefs.SetInt ("level13", 1);
			PlayerPrefs.SetInt ("L13S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L13S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L13S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 280);
			cash.text = "280";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 28);
			gold.text = "28";
			break;
		case 14:
			PlayerPrefs.SetInt ("level14", 1);
			PlayerPrefs.SetInt ("L14S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L14S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L14S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 290);
			cash.text = "290";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 30);
			gold.text = "30";
			break;
		case 15:
			PlayerPrefs.SetInt ("level15", 1);
			PlayerPrefs.SetInt ("L15S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L15S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L15S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 300);
			cash.text = "300";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 32);
			gold.text = "32";
			break;
		case 16:
			PlayerPrefs.SetInt ("level16", 1);
			PlayerPrefs.SetInt ("L16S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L16S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L16S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 310);
			cash.text = "310";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 34);
			gold.text = "34";
			break;
		case 17:
			PlayerPrefs.SetInt ("level17", 1);
			PlayerPrefs.SetInt ("L17S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L17S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L17S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 320);
			cash.text = "320";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 36);
			gold.text = "36";
			break;
		case 18:
			PlayerPrefs.SetInt ("level18", 1);
			PlayerPrefs.SetInt ("L18S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L18S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L18S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 330);
			cash.text = "330";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 38);
			gold.text = "38";
			break;
		case 19:
			PlayerPrefs.SetInt ("level19", 1);
			PlayerPrefs.SetInt ("L19S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L19S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L19S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 340);
			cash.text = "340";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 40);
			gold.text = "40";
			break;
		case 20:
			PlayerPrefs.SetInt ("level20", 1);
			PlayerPrefs.SetInt ("L20S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L20S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L20S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 350);
			cash.text = "350";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 42);
			gold.text = "42";
			break;
		case 21:
			PlayerPrefs.SetInt ("level21", 1);
			PlayerPrefs.SetInt ("L21S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L21S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L21S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 360);
			cash.text = "360";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 44);
			gold.text = "44";
			break;
		case 22:
			PlayerPrefs.SetInt ("level22", 1);
			PlayerPrefs.SetInt ("L22S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L22S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L22S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 370);
			cash.text = "370";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 46);
			gold.text = "46";
			break;
		case 23:
			PlayerPrefs.SetInt ("level23", 1);
			PlayerPrefs.SetInt ("L23S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L23S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L23S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 380);
			cash.text = "380";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 48);
			gold.text = "48";
			break;
		case 24:
			PlayerPrefs.SetInt ("level24", 1);
			PlayerPrefs.SetInt ("L24S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L24S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L24S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 390);
			cash.text = "390";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 50);
			gold.text = "50";
			break;
		case 25:
			PlayerPrefs.SetInt ("level25", 1);
			PlayerPrefs.SetInt ("L25S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L25S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L25S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 400);
			cash.text = "400";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 52);
			gold.text = "52";
			break;
		case 26:
			PlayerPrefs.SetInt ("level26", 1);
			PlayerPrefs.SetInt ("L26S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L26S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L26S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 410);
			cash.text = "410";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 54);
			gold.text = "54";
			break;
		case 27:
			PlayerPrefs.SetInt ("level27", 1);
			PlayerPrefs.SetInt ("L27S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L27S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L27S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 420);
			cash.text = "420";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 56);
			gold.text = "56";
			break;
		case 28:
			PlayerPrefs.SetInt ("level28", 1);
			PlayerPrefs.SetInt ("L28S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L28S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L28S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 430);
			cash.text = "430";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 58);
			gold.text = "58";
			break;
		case 29:
			PlayerPrefs.SetInt ("level29", 1);
			PlayerPrefs.SetInt ("L29S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L29S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L29S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 450);
			cash.text = "450";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 60);
			gold.text = "60";
			break;
		case 30:
			// This case sets no "level30" key and gives the largest award, 500 cash and 70 gold.
			PlayerPrefs.SetInt ("L30S1", 1);
			if (healthP >= 60) {
				PlayerPrefs.SetInt ("star2", 1);
				PlayerPrefs.SetInt ("L30S2", 1);
			}
			if (PlayerPrefs.GetInt ("HeadShots") >= 3) {
				PlayerPrefs.SetInt ("star3", 1);
				PlayerPrefs.SetInt ("L30S3", 1);
			}
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 500);
			cash.text = "500";
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 70);
			gold.text = "70";
			break;
		}
		// Hides the minimap and in-game HUD and disables player control right away, so the player
		// cannot act during the 2 second delay before the panel appears.
		mipmap.SetActive (false);
		ingame.SetActive (false);
		winSound.SetActive (true);
		playerControl.SetActive (false);
				yield return new WaitForSeconds (2f);
		winPanel.SetActive (true);

		// Moves the MainCamera tag to the UI camera so lookups of the main camera find it while
		// the win panel is shown; this needs an object tagged "MainCamera" to exist at this point.
		GameObject.FindGameObjectWithTag ("MainCamera").tag = "Stone";
		UICamera.tag = "MainCamera";
		// When "ADSUNLOCK" is not 1, it turns off the touch control add-on and shows the web
		// object.
		if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1) {
			inspectorVar.GetComponent<TouchControlPanelUnityUiAddOn>().enabled = false;
			web.SetActive (true);
		}

		star1.SetActive (true);
		InGameUI.SetActive (false);
		// The star flags were reset in Start, so these checks reflect only what this run earned.
		if (PlayerPrefs.GetInt ("star2") == 1) {
			StartCoroutine (star2Wait ());
		}
		if (PlayerPrefs.GetInt ("star3") == 1) {
			StartCoroutine (star3Wait ());
		}
	}
	/// <summary>
	/// Shows star2 0.4 seconds after the panel, before star3, which uses a 1 second delay.
	/// </summary>
	IEnumerator star2Wait()
	{
		yield return new WaitForSeconds (0.4f);
		star2.SetActive (true);
	}
	/// <summary>
	/// Shows star3 and then chains waitListener, so the mute below happens only on runs that earned
	/// star3.
	/// </summary>
	IEnumerator star3Wait()
	{
		yield return new WaitForSeconds (1f);
		star3.SetActive (true);
		StartCoroutine (waitListener ());
	}
	/// <summary>
	/// Mutes all audio one second after star3 appears; the volume stays 0 until other code changes
	/// it.
	/// </summary>
	IEnumerator waitListener()
	{
		yield return new WaitForSeconds (1f);
		AudioListener.volume=0;
	}
	/// <summary>
	/// Press handler for the fire button: shows the whole HUD button group again (the reverse of
	/// OnCrouch) and raises fire until OnPointerUp clears it.
	/// </summary>
	public void OnPointerDown()
	{
		bulleteCount.SetActive (true);
		gernadeCount.SetActive (true);
		gernader.SetActive (true);
		sit.SetActive (true);
		reloader.SetActive (true);
		zoom.SetActive (true);
		gunChange.SetActive (true);

		fire = true;
	}
	/// <summary>
	/// Release handler that lowers the fire flag, so holding the button keeps fire true across
	/// frames.
	/// </summary>
	public void OnPointerUp()
	{
		fire = false;
	}
	/// <summary>
	/// Raises fire without touching the HUD buttons; nothing in this method lowers it again.
	/// </summary>
	public void fireSimple()
	{
		fire = true;
	}
	/// <summary>
	/// Cooldown gates: each is false for 2 seconds after a use. The wait counts scaled time, so it
	/// does not run out while the game is paused.
	/// </summary>
	public bool gernade1;
	public bool health1;

	/// <summary>
	/// Cooldown for grenades: while gernade1 is false, OnGernade ignores presses.
	/// </summary>
	IEnumerator Waiter1()
	{
		gernade1 = false;
		yield return new WaitForSeconds (2f);
		gernade1 = true;
	}
	/// <summary>
	/// Cooldown for health: while health1 is false, OnHealth ignores presses.
	/// </summary>
	IEnumerator Waiter2()
	{
		health1 = false;
		yield return new WaitForSeconds (2f);
		health1 = true;
	}
	/// <summary>
	/// Polls PlayerPrefs every frame, so counts changed by other code appear on screen within one
	/// frame, and the win test runs on every frame of play.
	/// </summary>
	void Update ()
	{
		// The display reads "gernade", the same key OnGernade decrements.
		grenadeCount.text = PlayerPrefs.GetInt("gernade").ToString();
		Debug.Log (PlayerPrefs.GetFloat ("MouseS"));
		// Saves the slider every frame, so a change made on the sensitivity panel persists without
		// a separate save step.
		PlayerPrefs.SetFloat ("MouseS", mouseSlider.value);
		healthCount.text = PlayerPrefs.GetInt("health").ToString();
		totalEnemies = PlayerPrefs.GetInt ("TotalEnemies");
		enemiesKilled = PlayerPrefs.GetInt ("EnemyKilled");
		numberEnemies.text = enemiesKilled.ToString () + " / " + totalEnemies.ToString ();
		// The win fires on the first frame the kill count equals the target. Clearing once first
		// keeps the two coroutines from starting again on the following frames.
		if(totalEnemies==enemiesKilled && once)
		{
			once = false;
			StartCoroutine (winPanelScene());
			// Runs alongside winPanelScene; both wait 2 seconds, so the rating prompt opens with
			// the win panel.
			StartCoroutine (rateUs ());

		}

	}
	/// <summary>
	/// After 2 seconds, shows the rating prompt on levels 3, 8, 15, 22 and 28, but only if "rated"
	/// is not 1.
	/// </summary>
	IEnumerator rateUs()
	{
		yield return new WaitForSeconds (2f);
		if (PlayerPrefs.GetInt ("rated") != 1) {
			if (levelNumber == 3 || levelNumber == 8 || levelNumber == 15 || levelNumber == 22 || levelNumber == 28) {
				rateU.SetActive (true);
			}
		}

	}
	/// <summary>
	/// Scratch values: itemCount holds the count read by OnHealth or OnGernade, and totalStars is
	/// the sum OnWinNext compares.
	/// </summary>
	int itemCount;
	int totalStars;

	/// <summary>
	/// Uses one health item: it is ignored during the cooldown or when the count is 0; otherwise it
	/// takes one from "health", raises healthInc, refreshes the label and starts the 2 second
	/// cooldown.
	/// </summary>
	public void OnHealth()
	{
		if (health1) {
			itemCount = PlayerPrefs.GetInt ("health");
			if (itemCount == 0) {
				return;
			}
			PlayerPrefs.SetInt ("health", PlayerPrefs.GetInt ("health") - 1);
			// healthInc is never reset in this class, so it stays true after the first use.
			healthInc = true;
			healthCount.text = PlayerPrefs.GetInt("health").ToString();
			StartCoroutine (Waiter2 ());
		}
	}
	/// <summary>
	/// itemCount is reused here for the grenade count. A count of 0 does nothing. Otherwise one
	/// grenade is used and the 2 second cooldown starts.
	/// </summary>
	public void OnGernade()
	{
		if (gernade1) {
			itemCount = PlayerPrefs.GetInt ("gernade");
			if (itemCount == 0) {
				return;
			}
			PlayerPrefs.SetInt ("gernade", PlayerPrefs.GetInt ("gernade") - 1);
			gernade = true;
			grenadeCount.text = PlayerPrefs.GetInt("gernade").ToString();
			StartCoroutine (Waiter1 ());
		}
	}
	/// <summary>
	/// Same effect as OnPointerDown: shows the HUD group hidden by OnCrouch and raises fire.
	/// </summary>
	public void OnFire()
	{
		gernader.SetActive (true);
		sit.SetActive (true);
		reloader.SetActive (true);
		zoom.SetActive (true);
		gunChange.SetActive (true);
		bulleteCount.SetActive (true);
		gernadeCount.SetActive (true);
		fire = true;
	}
	public void OnReload()
	{
		reload = true;
	}
	public void OnNext()
	{
		next = true;
	}
	/// <summary>
	/// Hides the HUD button group and raises crouch; only OnFire or OnPointerDown bring the buttons
	/// back.
	/// </summary>
	public void OnCrouch()
	{
		gernader.SetActive (false);
		sit.SetActive (false);
		reloader.SetActive (false);
		zoom.SetActive (false);
		gunChange.SetActive (false);
		bulleteCount.SetActive (false);
		gernadeCount.SetActive (false);
		crouch = true;
	}
	public void OnView()
	{
		view = true;
	}
	public void OnGunView()
	{
		gunView = true;
	}
	/// <summary>
	/// Freezes time, gives the MainCamera tag to the UI camera and hides player control and the HUD
	/// before showing the pause panel.
	/// </summary>
	public void OnPause(){
		Time.timeScale = 0;
		// Needs an object currently tagged "MainCamera"; after the swap that object is tagged
		// "Stone", which OnPauseResume looks up to undo it.
		GameObject.FindGameObjectWithTag ("MainCamera").tag = "Stone";
		UICamera.tag = "MainCamera";
		if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1) {
			web.SetActive (true);
			inspectorVar.GetComponent<TouchControlPanelUnityUiAddOn>().enabled = false;
		}

		playerControl.SetActive (false);
		pausePanell.SetActive (true);
		ingame.SetActive (false);
		mipmap.SetActive (false);
	}
	/// <summary>
	/// Undoes OnPause in reverse: it restores the camera tags, turns the touch add-on back on
	/// whatever "ADSUNLOCK" holds, shows the HUD, then restores time last.
	/// </summary>
	public void OnPauseResume()
	{
		// Fails if no object carries the "Stone" tag, which only OnPause or the win sequence
		// assign.
		GameObject.FindGameObjectWithTag ("Stone").tag = "MainCamera";
		UICamera.tag = "UICam";
		inspectorVar.GetComponent<TouchControlPanelUnityUiAddOn>().enabled = true;
		web.SetActive (false);
		mipmap.SetActive (true);
		ingame.SetActive (true);
		playerControl.SetActive (true);
		pausePanell.SetActive (false);
		Time.timeScale = 1;
	}
	/// <summary>
	/// Restores timeScale before loading, because it carries over to scene 0, and mutes audio while
	/// the loading text is shown.
	/// </summary>
	public void OnPauseQuit()
	{
		loadingText.SetActive (true);
		Time.timeScale = 1;
		AudioListener.volume = 0;
		Application.LoadLevel (0);
	}
	/// <summary>
	/// Same as quit but also sets "InGame" to 1 before loading scene 0; the level number is left
	/// unchanged.
	/// </summary>
	public void OnPauseRestart()
	{
		loadingText.SetActive (true);
		Time.timeScale = 1;
		AudioListener.volume = 0;
		PlayerPrefs.SetInt ("InGame", 1);
		Application.LoadLevel (0);
	}
	/// <summary>
	/// Only hides the pause panel and restores time; camera tags, playerControl, the HUD and the
	/// touch add-on stay as OnPause left them.
	/// </summary>
	public void OnPauseCross()
	{
		Time.timeScale = 1;
		pausePanell.SetActive (false);
	}
	/// <summary>
	/// Reloads scene 0 with "InGame" set and "LevelCount" unchanged; timeScale is already 1, set by
	/// winPanelScene.
	/// </summary>
	public void OnWinRestart()
	{
		loadingText.SetActive (true);
		AudioListener.volume = 0;
		PlayerPrefs.SetInt ("InGame", 1);
		Application.LoadLevel (0);
	}
	/// <summary>
	/// Advances "LevelCount" and sets "InGame" unless a star gate blocks it, then loads scene 0 in
	/// all cases. From level 30 upward nothing is changed before the load.
	/// </summary>
	public void OnWinNext()
	{
		loadingText.SetActive (true);
		AudioListener.volume = 0;
		// Levels up to 9 advance with no star requirement.
		if (PlayerPrefs.GetInt ("LevelCount") < 10) {
			PlayerPrefs.SetInt ("InGame", 1);
			PlayerPrefs.SetInt ("LevelCount", PlayerPrefs.GetInt ("LevelCount") + 1);
		} else if (PlayerPrefs.GetInt ("LevelCount") < 20 && PlayerPrefs.GetInt ("LevelCount") >= 10) {
			// Levels 10 to 19 need at least 22 of the 30 possible stars from levels 1 to 10. For
			// example, at level 10 with 21 stars, "InGameL" is set and "LevelCount" stays at 10.
			totalStars = PlayerPrefs.GetInt ("L1S1")+PlayerPrefs.GetInt ("L1S2")+PlayerPrefs.GetInt ("L1S3")+PlayerPrefs.GetInt ("L2S1")+PlayerPrefs.GetInt ("L2S2")+PlayerPrefs.GetInt ("L2S3")+PlayerPrefs.GetInt ("L3S1")+PlayerPrefs.GetInt ("L3S2")+PlayerPrefs.GetInt ("L3S3")+PlayerPrefs.GetInt ("L4S1")+PlayerPrefs.GetInt ("L4S2")+PlayerPrefs.GetInt ("L4S3")+PlayerPrefs.GetInt ("L5S1")+PlayerPrefs.GetInt ("L5S2")+PlayerPrefs.GetInt ("L5S3")+PlayerPrefs.GetInt ("L6S1")+PlayerPrefs.GetInt ("L6S2")+PlayerPrefs.GetInt ("L6S3")+PlayerPrefs.GetInt ("L7S1")+PlayerPrefs.GetInt ("L7S2")+PlayerPrefs.GetInt ("L7S3")+PlayerPrefs.GetInt ("L8S1")+PlayerPrefs.GetInt ("L8S2")+PlayerPrefs.GetInt ("L8S3")+PlayerPrefs.GetInt ("L9S1")+PlayerPrefs.GetInt ("L9S2")+PlayerPrefs.GetInt ("L9S3")+PlayerPrefs.GetInt ("L10S1")+PlayerPrefs.GetInt ("L10S2")+PlayerPrefs.GetInt ("L10S3");
			if (totalStars >= 22) {
				PlayerPrefs.SetInt ("InGame", 1);
				PlayerPrefs.SetInt ("LevelCount", PlayerPrefs.GetInt ("LevelCount") + 1);
			} else {
				PlayerPrefs.SetInt ("InGameL", 1);
			}
		} else if (PlayerPrefs.GetInt ("LevelCount") < 30 && PlayerPrefs.GetInt ("LevelCount") >= 20) {
			// Levels 20 to 29 use the same rule over levels 11 to 20 with a threshold of 23.
			totalStars = PlayerPrefs.GetInt ("L11S1")+PlayerPrefs.GetInt ("L11S2")+PlayerPrefs.GetInt ("L11S3")+PlayerPrefs.GetInt ("L12S1")+PlayerPrefs.GetInt ("L12S2")+PlayerPrefs.GetInt ("L12S3")+PlayerPrefs.GetInt ("L13S1")+PlayerPrefs.GetInt ("L13S2")+PlayerPrefs.GetInt ("L13S3")+PlayerPrefs.GetInt ("L14S1")+PlayerPrefs.GetInt ("L14S2")+PlayerPrefs.GetInt ("L14S3")+PlayerPrefs.GetInt ("L15S1")+PlayerPrefs.GetInt ("L15S2")+PlayerPrefs.GetInt ("L15S3")+PlayerPrefs.GetInt ("L16S1")+PlayerPrefs.GetInt ("L16S2")+PlayerPrefs.GetInt ("L16S3")+PlayerPrefs.GetInt ("L17S1")+PlayerPrefs.GetInt ("L17S2")+PlayerPrefs.GetInt ("L17S3")+PlayerPrefs.GetInt ("L18S1")+PlayerPrefs.GetInt ("L18S2")+PlayerPrefs.GetInt ("L18S3")+PlayerPrefs.GetInt ("L19S1")+PlayerPrefs.GetInt ("L19S2")+PlayerPrefs.GetInt ("L19S3")+PlayerPrefs.GetInt ("L20S1")+PlayerPrefs.GetInt ("L20S2")+PlayerPrefs.GetInt ("L20S3");
			if (totalStars >= 23) {
				PlayerPrefs.SetInt ("InGame", 1);
				PlayerPrefs.SetInt ("LevelCount", PlayerPrefs.GetInt ("LevelCount") + 1);
			} else {
				Debug.Log ("ending level");
				PlayerPrefs.SetInt ("InGameL", 1);
			}
		}
		Application.LoadLevel (0);
	}
	/// <summary>
	/// Hides the rating prompt without changing "rated", so it appears again on the next qualifying
	/// level.
	/// </summary>
	public void Later()
	{
		rateU.SetActive (false);

	}
	/// <summary>
	/// Hides the prompt and opens the store page; "rated" is not set here, so the prompt can still
	/// appear on later qualifying levels.
	/// </summary>
	public void OnRate()
	{rateU.SetActive (false);
		UnityEngine.Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.apptwo");
	}
}

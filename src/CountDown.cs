using UnityEngine;

/// <summary>
/// The level's clock. Start saves the level's time to "Time" and Update counts timeLeft down in
/// scaled time, so a paused level stops the clock. The victory reads both.
/// </summary>
public class CountDown : MonoBehaviour {

	public static float timeLeft;
	public int time;

	void Start () {
		PlayerPrefs.SetInt ("Time", time);
		timeLeft = time;
	}

	void Update () {
		timeLeft = System.Math.Max (timeLeft - Time.deltaTime, 0f);
	}
}

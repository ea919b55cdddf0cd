using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Refreshes the gold display after gold is charged.
/// </summary>
public class UpdateGold : MonoBehaviour {

	public Text goldText;

	public void UpdatingGold () {
		goldText.text = PlayerPrefs.GetInt ("gold").ToString ();
	}
}

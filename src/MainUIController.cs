/*
 * Sets up the main menu scene. It first initialises the weapon store data and resets the time
 * scale. Then it either shows both main panels or, when the InGame flag says the player came back
 * from a level, opens the level panel on the saved chapter.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using admob;

public class MainUIController : MonoBehaviour {

    public GameObject LevelPanel;
    public GameObject Main1;
    public GameObject Main2;
    public GameObject chapter1;
    public GameObject chapter2;
    public GameObject chapter3;
    public GameObject left;
    public GameObject right;
    public GameObject crossAd;
    public GameObject unlockWeapons;
    public GameObject unlockLevels;
    public GameObject crossButton;
    public static int count1 = 0;
    public static int count2;
    public static int count3;
    public WeaponData weaponStoreInit;


	void Start () {
        weaponStoreInit.Start();
        // Time.timeScale is global and survives scene loads, so a value set in another scene would
        // otherwise stay in effect here.
        Time.timeScale = 1;
        //CHECKS IF THE PLAYER RETURNED FROM A LEVEL
        if (PlayerPrefs.GetInt("InGame") == 1)
        {
            
            //Will deactivate InGame so that it doesn't respawn when the scene becomes active again/

            PlayerPrefs.SetInt("InGame", 0);
            Main1.SetActive(false);
            Main2.SetActive(false);
            LevelPanel.SetActive(true);

            // Chapters 2 and 3 replace chapter 1 and enable the arrows, then reset Chapter to 0 so
            // a later return opens chapter 1. Any other value, including a missing key, leaves the
            // scene's default chapter layout.
            switch (PlayerPrefs.GetInt("Chapter"))
            {
                case 2: chapter1.SetActive(false);
                        chapter2.SetActive(true);
                        left.SetActive(true);
                        PlayerPrefs.SetInt("Chapter", 0);
                        break;
                case 3: chapter1.SetActive(false);
                        chapter3.SetActive(true);
                        left.SetActive(true);
                        right.SetActive(true);
                        PlayerPrefs.SetInt("Chapter", 0);
                        break;
            }
        }
        else
        {
            Main1.SetActive(true);
            Main2.SetActive(true);
        }
    }
}

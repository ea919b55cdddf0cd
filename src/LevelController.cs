/*
 * Drives the level-select menu. Start hides each lock icon whose saved level key is 1. The arrow
 * handlers page between three chapter panels. Each OnLevel handler either stores the chosen level
 * in LevelCount and swaps the level panel for the loading objects, or calls
 * iapControl.PurchaseUnlockLevels when the previous level's key is not 1. The handlers share
 * progress only through the PlayerPrefs keys level1 to level29 and LevelCount, which
 * LoadingController and MissionController read. Every handler first plays clickSound through the
 * AudioSource found on cam.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelController : MonoBehaviour {

	/// <summary>
	/// OnBackLevel switches from levelMain back to backMain and frontMain.
	/// </summary>
	public GameObject backMain;
	public GameObject frontMain;
	public GameObject levelMain;
	/// <summary>
	/// OnLeft and OnRight choose their move by testing chapter3 or chapter1 first, then chapter2.
	/// Each branch sets all three panels explicitly, so only one chapter stays active after a
	/// successful move.
	/// </summary>
	public GameObject chapter1;
	public GameObject chapter2;
	public GameObject chapter3;
	/// <summary>
	/// The paging handlers hide leftButton on chapter 1 and rightButton on chapter 3, so neither
	/// arrow is shown at its end of the range.
	/// </summary>
	public GameObject leftButton;
	public GameObject rightButton;
	/// <summary>
	/// OnCrossInapp closes this panel, and no method in this class activates it.
	/// </summary>
	public GameObject inAppLevel;
	/// <summary>
	/// loadingPanel and loadingScript are activated together by each successful level pick, and
	/// only after LevelCount has been written.
	/// </summary>
	public GameObject loadingPanel;
	public GameObject loadingScript;
	/// <summary>
	/// locks[k] is hidden when key level{k+1} is 1, which is the same key that OnLevel{k+2} checks.
	/// So locks[0] goes with OnLevel2 and locks[28] with OnLevel30. Start indexes up to 28, so a
	/// fully unlocked save needs the array to hold 29 entries.
	/// </summary>
	public GameObject[] locks;
	public GameObject[] text;
	public GameObject cam;
	public GameObject goldBuy;
	public AudioClip clickSound;
	/// <summary>
	/// Every gated level handler sends its call here when the previous level's key is not 1.
	/// </summary>
	public IAPManager iapControl;
	private bool onceInapp = true;

	//Clicking inapp level close button will run this function
	public void OnCrossInapp(){
		// Only the click sound and the panel change happen here; no saved key is touched.
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		inAppLevel.SetActive (false);
	}

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a key that was never saved, so on a fresh install no lock
    /// is hidden. Only the exact value 1 unlocks; any other stored number leaves the lock shown.
    /// Start runs once per scene load, so keys changed later are not reflected by this method.
    /// </summary>
    void Start () {
		//Sets locked image to false or true if level is locked or unlocked
        if (PlayerPrefs.GetInt("level1") == 1)
        {
            // Example: with level1 = 1 and level2 unset, only locks[0] is hidden. That makes the
            // level 2 button's gate pass while the level 3 gate still fails.
            locks[0].SetActive(false);
        }
        if (PlayerPrefs.GetInt("level2") == 1)
        {
            locks[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("level3") == 1)
        {
            locks[2].SetActive(false);
        }
        if (PlayerPrefs.GetInt("level4") == 1)
        {
            locks[3].SetActive(false);
        }
        if (PlayerPrefs.GetInt("level5") == 1)
        {
            locks[4].SetActive(false);
        }

        if (PlayerPrefs.GetInt("level6") == 1)
        {
            locks[5].SetActive(false);
        }

        if (PlayerPrefs.GetInt("level7") == 1)
        {
            locks[6].SetActive(false);
        }

        if (PlayerPrefs.GetInt("level8") == 1)
        {
            locks[7].SetActive(false);
        }

        if (PlayerPrefs.GetInt("level9") == 1)
        {
            locks[8].SetActive(false);
        }

        if (PlayerPrefs.GetInt("level10") == 1)
        {
            locks[9].SetActive(false);
        }

        if (PlayerPrefs.GetInt("level11") == 1)
        {
            locks[10].SetActive(false);
        }

        if (PlayerPrefs.GetInt("level12") == 1)
        {
            locks[11].SetActive(false);
        }

        if (PlayerPrefs.GetInt("level13") == 1)
        {
            locks[12].SetActive(false);
        }

        if (PlayerPrefs.GetInt("level14") == 1)
        {
            locks[13].SetActive(false);
        }

        if (PlayerPrefs.GetInt("level15") == 1)
        {
            locks[14].SetActive(false);
        }

        if (PlayerPrefs.GetInt("level16") == 1)
        {
            locks[15].SetActive(false);
        }

        if (PlayerPrefs.GetInt("level17") == 1)
        {
            locks[16].SetActive(false);
        }

        if (PlayerPrefs.GetInt("level18") == 1)
        {
            locks[17].SetActive(false);
        }

        if (PlayerPrefs.GetInt("level19") == 1)
        {
            locks[18].SetActive(false);
        }

        if (PlayerPrefs.GetInt("level20") == 1)
        {
            locks[19].SetActive(false);
        }

        if (PlayerPrefs.GetInt("level21") == 1)
        {
            locks[20].SetActive(false);
        }

        if (PlayerPrefs.GetInt("level22") == 1)
        {
            locks[21].SetActive(false);
        }

        if (PlayerPrefs.GetInt("level23") == 1)
        {
            locks[22].SetActive(false);
        }

        if (PlayerPrefs.GetInt("level24") == 1)
        {
            locks[23].SetActive(false);
        }

        if (PlayerPrefs.GetInt("level25") == 1)
        {
            locks[24].SetActive(false);
        }

        if (PlayerPrefs.GetInt("level26") == 1)
        {
            locks[25].SetActive(false);
        }

        if (PlayerPrefs.GetInt("level27") == 1)
        {
            locks[26].SetActive(false);
        }

        if (PlayerPrefs.GetInt("level28") == 1)
        {
            locks[27].SetActive(false);
        }

        if (PlayerPrefs.GetInt("level29") == 1)
        {
            // level29 is the last key read here and unlocks OnLevel30; no key named level30 is
            // consulted anywhere in this class.
            locks[28].SetActive(false);
        }
    
    }

	//Clicking back button from level panel will bring back normal panel
    public void OnBackLevel()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		// This is the same LanteLio.OnLoadingScreenAd call that LoadingController.Start makes, and
		// here it happens before the panels swap.
		LanteLio.OnLoadingScreenAd ();
        levelMain.SetActive(false);
        backMain.SetActive(true);
        frontMain.SetActive(true);
    }

	//Clicking chapter sliders will bring back next or pervious chapter
    public void OnLeft()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		// chapter3 is tested before chapter2, so from chapter 3 one click lands on chapter 2 and
		// shows rightButton again. From chapter 2 it lands on chapter 1 and hides leftButton. On
		// chapter 1 neither branch matches and only the sound plays. activeInHierarchy is false
		// while any parent is inactive, so no branch runs while the chapters' parent is hidden.
		if (chapter3.activeInHierarchy == true) {
			
			rightButton.SetActive(true);
			chapter1.SetActive(false);
			chapter3.SetActive(false);
			chapter2.SetActive(true);
		}
		else if(chapter2.activeInHierarchy == true)
		{
			chapter1.SetActive(true);
			chapter2.SetActive(false);
			chapter3.SetActive(false);
			leftButton.SetActive(false);
		}
	
	}
	public void OnRight()
	{
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		// Mirror of OnLeft: chapter 1 moves to chapter 2 and shows leftButton again, and chapter 2
		// moves to chapter 3 and hides rightButton. On chapter 3 nothing but the click sound
		// happens.
		if (chapter1.activeInHierarchy == true) {
			leftButton.SetActive(true);
			chapter1.SetActive(false);
			chapter2.SetActive (true);
			chapter3.SetActive (false);

		} else if(chapter2.activeInHierarchy == true) {
			chapter1.SetActive (false);
			chapter2.SetActive (false);
			chapter3.SetActive (true);
			rightButton.SetActive (false);
		} 
	}

	
	/// <summary>
	/// Level 1 has no gate: it never checks a key and never reaches the purchase call.
	/// </summary>
	public void OnLevel1()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        //save level to 1
        PlayerPrefs.SetInt("LevelCount", 1);
        // levelMain is hidden in the same call that shows the loading objects, so the level
        // buttons are inactive while loading begins.
        levelMain.SetActive(false);
        loadingPanel.SetActive(true);
        loadingScript.SetActive(true);
            
    }

	//Clicking level will load next level

	//Level unlock need price $
	//if player clicks on level then InApp purchase panel will came 


    public void OnLevel2()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        // Each OnLevelN gates on the key of level N-1, not on its own key: tapping level 2 needs
        // level1 = 1. With level1 unset, GetInt gives 0, the else branch runs, and LevelCount
        // keeps whatever an earlier pick stored.
        if(PlayerPrefs.GetInt("level1") == 1)
        {
            //save level to 2
            PlayerPrefs.SetInt("LevelCount", 2);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
	
        else
        {
			// On this path the handler writes no LevelCount and changes no panel, so the level
			// panel stays open behind whatever the purchase call does.
			iapControl.PurchaseUnlockLevels ();
        }
       
    }

    public void OnLevel3()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        // Example: level2 = 1 writes LevelCount 3 and starts loading; level2 = 0, or any value
        // other than 1, calls the purchase handler instead.
        if (PlayerPrefs.GetInt("level2") == 1)
        {
            //save level to 3
            PlayerPrefs.SetInt("LevelCount", 3);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
   
        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }

    public void OnLevel4()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        if (PlayerPrefs.GetInt("level3") == 1)
        {
            //save level to 4
            PlayerPrefs.SetInt("LevelCount", 4);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
      
        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }

    public void OnLevel5()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        // LevelCount is the only value handed to the next stage; MissionController.Start turns a
        // stored 5 into the label "Mission 5".
        if (PlayerPrefs.GetInt("level4") == 1)
        {
            //save level to 5
            PlayerPrefs.SetInt("LevelCount", 5);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
       
        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }

    public void OnLevel6()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        if (PlayerPrefs.GetInt("level5") == 1)
        {
            //save level to 6
            PlayerPrefs.SetInt("LevelCount", 6);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
       
        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }
    public void OnLevel7()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        // No chapter state is checked here; whether the level opens depends only on the previous
        // level's key.
        if (PlayerPrefs.GetInt("level6") == 1)
        {
            //save level to 7
            PlayerPrefs.SetInt("LevelCount", 7);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
      
        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }
    public void OnLevel8()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        if (PlayerPrefs.GetInt("level7") == 1)
        {
            // save level to 8
            PlayerPrefs.SetInt("LevelCount", 8);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
      

        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }

    public void OnLevel9()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        if (PlayerPrefs.GetInt("level8") == 1)
        {
            //save level to 9
            PlayerPrefs.SetInt("LevelCount", 9);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
      

        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }

    public void OnLevel10()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        // The gate reads level9 directly, so a save with level9 = 1 but earlier keys unset still
        // opens level 10. Progress is not checked as a chain.
        if (PlayerPrefs.GetInt("level9") == 1)
        {
            //save level to 10
            PlayerPrefs.SetInt("LevelCount", 10);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
        

        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }

    public void OnLevel11()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        if (PlayerPrefs.GetInt("level10") == 1)
        {
            //save level to 11
            PlayerPrefs.SetInt("LevelCount", 11);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
        

        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }

    public void OnLevel12()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        if (PlayerPrefs.GetInt("level11") == 1)
        {
            //save level to 12
            PlayerPrefs.SetInt("LevelCount", 12);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
        

        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }

    public void OnLevel13()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        if (PlayerPrefs.GetInt("level12") == 1)
        {
            //save level to 13
            PlayerPrefs.SetInt("LevelCount", 13);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
       

        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }

    public void OnLevel14()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        if (PlayerPrefs.GetInt("level13") == 1)
        {
            // save level to 14
            PlayerPrefs.SetInt("LevelCount", 14);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
      

        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }

    public void OnLevel15()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        if (PlayerPrefs.GetInt("level14") == 1)
        {
            //save level to 15
            PlayerPrefs.SetInt("LevelCount", 15);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
        

        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }

    public void OnLevel16()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        // Every success branch runs the same three activation steps in the same order. A change to
        // how a level starts must be repeated in each handler from OnLevel1 to OnLevel30.
        if (PlayerPrefs.GetInt("level15") == 1)
        {
            //save level to 16
            PlayerPrefs.SetInt("LevelCount", 16);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
       

        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }

    public void OnLevel17()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        if (PlayerPrefs.GetInt("level16") == 1)
        {
            //save level to 17
            PlayerPrefs.SetInt("LevelCount", 17);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
       

        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }

    public void OnLevel18()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        if (PlayerPrefs.GetInt("level17") == 1)
        {
            // save level to 18
            PlayerPrefs.SetInt("LevelCount", 18);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
      

        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }

    public void OnLevel19()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        if (PlayerPrefs.GetInt("level18") == 1)
        {
            //save level to 19
            PlayerPrefs.SetInt("LevelCount", 19);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
       

        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }

    public void OnLevel20()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        // Worked case: with level19 = 1, tapping level 20 stores 20 in LevelCount.
        // LoadingController then loads build scene 2 without passing the number along, so that
        // scene learns the level only from this key.
        if (PlayerPrefs.GetInt("level19") == 1)
        {
            //save level to 20
            PlayerPrefs.SetInt("LevelCount", 20);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
        

        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }

    public void OnLevel21()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        if (PlayerPrefs.GetInt("level20") == 1)
        {
            // save level to 21
            PlayerPrefs.SetInt("LevelCount", 21);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
      

        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }

    public void OnLevel22()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        if (PlayerPrefs.GetInt("level21") == 1)
        {
            //save level to 22
            PlayerPrefs.SetInt("LevelCount", 22);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
       
               
        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }

    public void OnLevel23()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        if (PlayerPrefs.GetInt("level22") == 1)
        {
            //save level to 23
            PlayerPrefs.SetInt("LevelCount", 23);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
       
               
        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }

    public void OnLevel24()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        if (PlayerPrefs.GetInt("level23") == 1)
        {
            //save level to 24
            PlayerPrefs.SetInt("LevelCount", 24);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
       
                
        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }
    public void OnLevel25()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        if (PlayerPrefs.GetInt("level24") == 1)
        {
            // save level to 25
            PlayerPrefs.SetInt("LevelCount", 25);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
      
                
        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }

    public void OnLevel26()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        if (PlayerPrefs.GetInt("level25") == 1)
        {
            //save level to 26
            PlayerPrefs.SetInt("LevelCount", 26);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
        
                
        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }

    public void OnLevel27()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        if (PlayerPrefs.GetInt("level26") == 1)
        {
            //save level to 27
            PlayerPrefs.SetInt("LevelCount", 27);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
        
               
        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }

    public void OnLevel28()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        if (PlayerPrefs.GetInt("level27") == 1)
        {
            //save level to 28
            PlayerPrefs.SetInt("LevelCount", 28);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
      
                
        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }

    public void OnLevel29()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        // level28 gates this handler and also hides locks[27] in Start, so the icon and the gate
        // read the same key.
        if (PlayerPrefs.GetInt("level28") == 1)
        {
            //save level to 29
            PlayerPrefs.SetInt("LevelCount", 29);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
       

        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }

    public void OnLevel30()
    {
		cam.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        // This last handler gates on level29, the highest key Start reads. 30 is also the highest
        // LevelCount that MissionController.Start labels; a larger value would leave the mission
        // text as set in the scene.
        if (PlayerPrefs.GetInt("level29") == 1)
        {
            //save level to 30
            PlayerPrefs.SetInt("LevelCount", 30);
            levelMain.SetActive(false);
            loadingPanel.SetActive(true);
            loadingScript.SetActive(true);
        }
      

        else
        {
			iapControl.PurchaseUnlockLevels ();
        }
    }
}

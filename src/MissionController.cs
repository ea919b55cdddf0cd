/*
 * Prepares the mission briefing panel. Start loads the saved weapon list from Weapons.xml, shows
 * the equipped primary and secondary weapon objects, finds the main camera, and fills the gold and
 * mission texts from PlayerPrefs, plus the objective and reward for mission 1. Update keeps the
 * gold text matched to the saved value each frame. The button handlers open the weapon store on
 * one tab, start the loading panel, or return to the level panel. OnStart and OnBack play the
 * click sound through cam, so they depend on Start having found it first.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Xml;
using System.Xml.Serialization;

public class MissionController : MonoBehaviour {

    public GameObject missionPanel;
    public GameObject loadingPanel;
    public GameObject LoadingCont;
    public GameObject levelPanel;
    public Text gold;
    private int levelNumber;
    public Text objective;
    public Text missionNumber;
    public Text goldReward;
    public AudioClip clickSound;
    private GameObject cam;
    public GameObject weaponStore;
    public GameObject[] primaryWeapon;
    public GameObject[] secondaryWeapon;
    private WeaponAbstract weapons;
    private int primaryNumber;
    private int secondaryNumber;

	public void OnWeaponSelectionP()
    {
        // WeaponData.Start is called directly before the tab method, so the store's setup runs
        // before the primary tab is shown, even if the store object was inactive until now.
        PlayerPrefs.SetInt("WeaponStore", 1);
        missionPanel.SetActive(false);
        weaponStore.SetActive(true);
        weaponStore.GetComponent<WeaponData>().Start();
        weaponStore.GetComponent<WeaponData>().OnPrimaryWeapons();
    }
    public void OnWeaponSelectionS()
    {
        PlayerPrefs.SetInt("WeaponStore", 1);
        missionPanel.SetActive(false);
        weaponStore.SetActive(true);
        weaponStore.GetComponent<WeaponData>().Start();
        weaponStore.GetComponent<WeaponData>().OnSecondaryWeapons();
    }
	public void LoadFile() // 파일로드 시작 
	{
		// 파일경로 + 파일명
		string filePath = Application.persistentDataPath + "/Weapons.xml";

		// File.ReadAllText throws when the file is missing. Start calls this first, so in that
		// case none of the briefing texts or weapon objects are set.
		string fileText = File.ReadAllText(filePath);

		XmlSerializer serializer = new XmlSerializer(typeof(WeaponAbstract)); // 파일로드 전에 불러올 값의 타입의 클래스가 필요 string -> String 클래스 

		using (MemoryStream memoryStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(fileText)))

		{	
			// With DTD processing prohibited, a document that contains a DTD makes the reader
			// throw instead of being parsed.
			weapons = (WeaponAbstract)serializer.Deserialize(XmlReader.Create(memoryStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
			memoryStream.Close();
		}

	}

	public void Start () {
		LoadFile();
		// If several rifles are marked equiped, the last index wins. For example, flags false,
		// true, true give 2. If none is marked, primaryNumber keeps its earlier value, which is 0
		// on the first run.
		for (int i = 0; i < weapons.weapons.rifleWeapons.Length; i++)
		{
			if (weapons.weapons.rifleWeapons [i].equiped) 
			{
				primaryNumber = i;
			}
		}
		for (int i = 0; i < weapons.weapons.shotWeapons.Length; i++)
		{
			if (weapons.weapons.shotWeapons [i].equiped) 
			{
				secondaryNumber = i;
			}
		}
		// Indices into the weapon lists are used directly on these arrays, so each array must be
		// ordered like its list. Only the chosen object is activated; the others are left as they
		// are.
		primaryWeapon [primaryNumber].SetActive (true);
		secondaryWeapon [secondaryNumber].SetActive (true);
        cam = GameObject.FindGameObjectWithTag ("MainCamera");
        gold.text = PlayerPrefs.GetInt("gold").ToString();
        levelNumber = PlayerPrefs.GetInt("LevelCount");
        
        /*NUMBER CODE PLACED IN SWITCH STATEMENT TO CORRESPOND WITH THE NUMBER OF THE LEVEL
         * WE CURRENTLY ONLY HAVE 30 LEVELS
         * */
        switch (levelNumber)
        {
            // Only mission 1 fills objective and goldReward. Every other case sets just the
            // mission number, and a LevelCount outside 1 to 30 changes no text.
            case 1:
                missionNumber.text = "Mission 1";
                objective.text = "Kill 1 Deer";
                goldReward.text = "200";
                break;
            case 2:
                missionNumber.text = "Mission 2";
                break;
            case 3:
                missionNumber.text = "Mission 3";
                break;
            case 4:
                missionNumber.text = "Mission 4";
                break;
            case 5:
                missionNumber.text = "Mission 5";
                break;
            case 6:
                missionNumber.text = "Mission 6";
                break;
            case 7:
                missionNumber.text = "Mission 7";
                break;
            case 8:
                missionNumber.text = "Mission 8";
                break;
            case 9:
                missionNumber.text = "Mission 9";
                break;
            case 10:
                missionNumber.text = "Mission 10";
                break;
            case 11:
                missionNumber.text = "Mission 11";
                break;
            case 12:
                missionNumber.text = "Mission 12";
                break;
            case 13:
                missionNumber.text = "Mission 13";
                break;
            case 14:
                missionNumber.text = "Mission 14";
                break;
            case 15:
                missionNumber.text = "Mission 15";
                break;
            case 16:
                missionNumber.text = "Mission 16";
                break;
            case 17:
                missionNumber.text = "Mission 17";
                break;
            case 18:
                missionNumber.text = "Mission 18";
                break;
            case 19:
                missionNumber.text = "Mission 19";
                break;
            case 20:
                missionNumber.text = "Mission 20";
                break;
            case 21:
                missionNumber.text = "Mission 21";
                break;
            case 22:
                missionNumber.text = "Mission 22";
                break;
            case 23:
                missionNumber.text = "Mission 23";
                break;
            case 24:
                missionNumber.text = "Mission 24";
                break;
            case 25:
                missionNumber.text = "Mission 25";
                break;
            case 26:
                missionNumber.text = "Mission 26";
                break;
            case 27:
                missionNumber.text = "Mission 27";
                break;
            case 28:
                missionNumber.text = "Mission 28";
                break;
            case 29:
                missionNumber.text = "Mission 29";
                break;
            case 30:
                missionNumber.text = "Mission 30";
                break;
        }
    
    }

    /// <summary>
    /// Refreshing every frame picks up gold changes made elsewhere, such as in the weapon store,
    /// without any extra call.
    /// </summary>
    private void Update()
    {
        //SETS THE GOLD ON THE MISSION USER INTERFACE TO BE THE INFORMATION SAVED ON THE PLAYERPREFS FILE
        gold.text = PlayerPrefs.GetInt("gold").ToString();
    }

    //INITIALIZES THE UI FOR LEVEL LOADING
    public void OnStart()
    {
        // The loading panel and LoadingCont are shown together after the mission panel hides, so
        // the next stage starts from this button.
        cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
        missionPanel.SetActive(false);
        loadingPanel.SetActive(true);
        LoadingCont.SetActive(true);
    }
    public void OnBack()
    {
        cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
        levelPanel.SetActive(true);
        missionPanel.SetActive(false);
    }



}

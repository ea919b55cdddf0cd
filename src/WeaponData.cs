/*
 * Runs the weapon store screen, holding one catalogue of rifles and shotguns in `weapons` and
 * persisting it as Weapons.xml. On the first run `LoadFile` reads the bundled "Weapon" XML
 * resource and writes a copy to the chosen storage directory; from then on it reads that copy.
 * Selection handlers (`OnRifleN`, `OnShotGunN`, `OnPrimaryWeapons`, `OnSecondaryWeapons`) fill the
 * detail panel and set `weaponType` and `weaponNumber`. `OnEquip`, `OnBuyWeapon` and
 * `OnYesPermission` then use those two fields as the shared cursor into the catalogue, so a
 * selection must come first. Every change follows the same cycle: edit `weapons`, `SaveFile`,
 * `LoadFile`, then `UpdateWeaponStore`. Gold is read from and written to the PlayerPrefs key
 * "gold".
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using System.Security.Cryptography;
using System;

using System.Xml;
using System.Xml.Serialization;
using System.IO;                           
using System.Collections.Generic;

/// <summary>
/// The catalogue arrays are addressed in two ways. UI handlers use a 1-based `weaponNumber`, so
/// index = weaponNumber - 1, while `InitBottom` uses fixed 0-based loops.
/// </summary>
public class WeaponData : MonoBehaviour {

	public GameObject unlockWeapon;
	public GameObject backMain;
	public GameObject frontMain;
	public GameObject weaponBuy;
	public GameObject cam;
	public GameObject missionSelection;

	public Text goldCount;

	/// <summary>
	/// Each tab has a normal and a pressed object, and `TurnWeaponType` keeps at most one of each
	/// pair active.
	/// </summary>
	public GameObject primaryButton,primaryButtonP;
	public GameObject secondaryButton,secondaryButtonP;

	public GameObject topButtons;

	public GameObject weaponModelsP;
	public GameObject weaponModelsSe;
	public GameObject weaponsMain;

	/// <summary>
	/// `RifleNumber` and `ShotGunNumber` index these models 1-based. `OnResetEquip` also uses their
	/// Length as the loop bound over the matching data array.
	/// </summary>
	public GameObject[] riflesModel;
	public GameObject[] ShotGunModels;

	public Text gunName,gunType;
	public Text gunMaxP;
	public Text gunDamage;
	public Text gunRange;
	public Text gunAccuracy;
	public Text gunMobility;
	public Text gunAmmo;
	public Image gunDamageBar;
	public Image gunRangeBar;
	public Image gunMobilityBar;
	public Image gunAccuracyBar;
	public Image gunAmmoBar;
	public GameObject equip;
	public GameObject equiped;
	public GameObject buy;


	public Text gunPrice;

	public GameObject primaryBottom,secondaryBottom;

	/// <summary>
	/// `InitBottom` indexes these per-slot badges 0..6 for rifles and 0..5 for shotguns, so each
	/// rifle array needs at least 7 entries and each shotgun array at least 6.
	/// </summary>
	public GameObject[] rifleOwned;
	public GameObject[] shotGunOwned;

	public GameObject[] rifleEquiped;
	public GameObject[] shotGunEquiped;

	public GameObject[] rifleLocked;
	public GameObject[] shotGunLocked;

	public Text[] riflePower;
	public Text[] shotGunPower;

	public Text[] rifleNames;
	public Text[] shotGunNames;

	public GameObject[] rifleHightLight;
	public GameObject[] shotGunHighLight;

	public GameObject permissionPanel;
	public Text permissionText;

	/// <summary>
	/// Any value set in the Inspector is replaced on the first `LoadFile` call, which assigns a
	/// freshly deserialized instance.
	/// </summary>
	[SerializeField]
	WeaponAbstract weapons;


	/// <summary>
	/// `weaponNumber` is the 1-based slot of the selected weapon, and `weaponType` is 1 for rifles
	/// and 2 for shotguns. Only the selection handlers write them.
	/// </summary>
	public int weaponNumber;
	public int weaponType;
	/// <summary>
	/// `OnBuyWeapon` sets this and `OnYesPermission` later deducts it, so the confirmation always
	/// charges the price captured when the buy button was pressed.
	/// </summary>
	public int weaponPrice;
	private bool onceInapp = true;


	public AudioClip clickSound;

	public UpdateGold updater;
	public IAPManager iapControl;

	public void OnCrossInAPP() {
		unlockWeapon.SetActive(false);
	}

	/// <summary>
	/// Reloading first applies the changes to the stored state rather than to unsaved edits.
	/// `equiped` flags are left untouched. Calling `Start` afterwards reloads, redraws the bottom
	/// list and reselects rifle 1.
	/// </summary>
	public void UnlockAllWeapons()
		{
			LoadFile();
			for(int i = 0; i < weapons.weapons.rifleWeapons.Length;i++)
			{
				weapons.weapons.rifleWeapons[i].buy = true;
				weapons.weapons.rifleWeapons[i].price = 0;
			}
			for(int i = 0; i < weapons.weapons.shotWeapons.Length;i++)
			{
				weapons.weapons.shotWeapons[i].buy = true;
				weapons.weapons.shotWeapons[i].price = 0;
			}
			SaveFile();
			Start();

		}

	/// <summary>
	/// Writability is tested by actually creating and deleting a randomly named file. A missing
	/// directory returns false without trying, and any exception, such as permission denied, also
	/// yields false.
	/// </summary>
	public static bool IsDirectoryWritable(string path) {
		try {
			if (!Directory.Exists(path)) {
				return false;
			}
			string file = Path.Combine(path, Path.GetRandomFileName());
			// The using with an empty body disposes the stream at once, which releases the file
			// handle before `File.Delete` runs.
			using (File.Create(file, 1)) ;
			File.Delete(file);
			return true;
		} catch {
			return false;
		}
	}

	/// <summary>
	/// Joins the components into an absolute path; for example ("data","data",id,"files") becomes
	/// "/data/data/&lt;id&gt;/files" where the separator is '/'. It returns null when the parent is
	/// missing, when the directory is not writable or when any exception occurs. Otherwise it
	/// returns the path, creating the last directory if needed.
	/// </summary>
	private static string GetPersistentDataPath(params string[] components) {
		try {
			string path = Path.DirectorySeparatorChar + string.Join(Path.DirectorySeparatorChar.ToString(), components);
			// Only the final component is ever created. If the parent is absent the whole
			// candidate is rejected rather than a deep chain being built.
			if (!Directory.GetParent(path).Exists) {
				return null;
			}
			if (!Directory.Exists(path)) {
				Debug.Log("creating directory: " + path);
				Directory.CreateDirectory(path);
			}
			if (!IsDirectoryWritable(path)) {
				Debug.LogWarning("persistent data path not writable: " + path);
				return null;
			}
			return path;
		} catch (System.Exception e) {
			Debug.LogException(e);
			return null;
		}
	}

	/// <summary>
	/// The editor, or any non-playing context, uses Unity's default path. Otherwise two fixed
	/// Android-style locations are tried in order, and null is returned if both fail.
	/// </summary>
	public static string persistentDataPathInternal {
		get {
			if (Application.isEditor || !Application.isPlaying) {
				return Application.persistentDataPath;
			}
			// `path` starts null, so the first probe always runs, and each later probe runs only
			// if every earlier one came back null or empty.
			string path = null;
			if (string.IsNullOrEmpty(path)) {
				path = GetPersistentDataPath("storage", "emulated", "0", "Android", "data", Application.identifier, "files");
			}
			if (string.IsNullOrEmpty(path)) {
				path = GetPersistentDataPath("data", "data", Application.identifier, "files");
			}
			return path;
		}
	}

	/// <summary>
	/// Returns null in the editor and when all three sdcard locations fail. The candidates are
	/// tried in the listed order, and the first usable one wins.
	/// </summary>
	public static string persistentDataPathExternal {
		get {
			if (Application.isEditor || !Application.isPlaying) {
				return null;
			}
			string path = null;
			if (string.IsNullOrEmpty(path)) {
				path = GetPersistentDataPath("storage", "sdcard0", "Android", "data", Application.identifier, "files");
			}
			if (string.IsNullOrEmpty(path)) {
				path = GetPersistentDataPath("storage", "sdcard1", "Android", "data", Application.identifier, "files");
			}
			if (string.IsNullOrEmpty(path)) {
				path = GetPersistentDataPath("mnt", "sdcard", "Android", "data", Application.identifier, "files");
			}
			return path;
		}
	}


	/// <summary>
	/// The list is built on first access and cached for the life of the process, so later storage
	/// changes are not seen. Its order is internal, then external, then Unity's default path, which
	/// is added only if not already present.
	/// </summary>
	private static string[] _persistentDataPaths;
	public static string[] persistentDataPaths {
		get {
			if (_persistentDataPaths == null) {
				List<string> paths = new List<string>();
				// Each read of the Internal and External properties reruns the probes, so the null
				// check and the `Add` each touch the file system separately.
				if (!string.IsNullOrEmpty(persistentDataPathInternal)) {
					paths.Add(persistentDataPathInternal);
				}
				if (!string.IsNullOrEmpty(persistentDataPathExternal)) {
					paths.Add(persistentDataPathExternal);
				}
				if (!string.IsNullOrEmpty(Application.persistentDataPath) && !paths.Contains(Application.persistentDataPath)) {
					paths.Add(Application.persistentDataPath);
				}
				_persistentDataPaths = paths.ToArray();
			}
			return _persistentDataPaths;
		}
	}

	/// <summary>
	/// The first entry wins, which makes the internal location preferred whenever it is usable.
	/// With an empty list this is null, and the concatenations in `LoadFile` and `SaveFile` then
	/// yield just "/Weapons.xml".
	/// </summary>
	public static string persistentDataPath {
		get {
			return persistentDataPaths.Length > 0 ? persistentDataPaths[0] : null;
		}
	}



	// Use this for initialization

	public void Start () {

		// Loading must come before `UpdateWeaponStore`, because `InitBottom` reads `weapons`.
		// `OnRifle1` then sets `weaponType` to 1 and `weaponNumber` to 1, so the equip and buy
		// handlers have a valid cursor. It also plays the click sound.
		LoadFile();

		UpdateWeaponStore();

		OnRifle1();



	}

	void Update()
	{
		// Rereading PlayerPrefs every frame keeps the label in step with gold changed anywhere,
		// for example by `OnYesPermission`.
		goldCount.text = PlayerPrefs.GetInt("gold").ToString();
	}



	/// <summary>
	/// The PlayerPrefs key "FirstXML" picks the source: the bundled resource when the key is not 1,
	/// and the saved Weapons.xml otherwise. Both branches replace `weapons` with a newly
	/// deserialized object.
	/// </summary>
	public void LoadFile()
	{
		string value = string.Empty;
		if (PlayerPrefs.GetInt ("FirstXML") != 1) {
			// `Resources.Load` returns null when the asset is absent, and the cast and the `.text`
			// access that follow would then throw.
			TextAsset xmlfile = (TextAsset)Resources.Load ("Weapon", typeof(TextAsset));
			XmlDocument xmldoc = new XmlDocument();

			// Parsing into an `XmlDocument` makes malformed XML throw here. The document is then
			// written back to a string, and that string is what the serializer reads.
			xmldoc.LoadXml(xmlfile.text);

			System.IO.StringWriter writer = new System.IO.StringWriter ();

			XmlTextWriter xmlWriter = new XmlTextWriter (writer);

			xmldoc.WriteTo (xmlWriter);

			value = writer.ToString ();



			 XmlSerializer serializer =
				new XmlSerializer (typeof (WeaponAbstract));

			// The string is turned into UTF-8 bytes so the serializer can read it from a stream.
			using (MemoryStream memoryStream  =
				new MemoryStream (UTF8Encoding.UTF8.GetBytes (value))) {
					weapons =
						(WeaponAbstract)serializer.Deserialize (memoryStream);

					memoryStream.Close ();
				}

			// Passing `false` overwrites any existing file. The copy is written with ASCII
			// encoding, the same as `SaveFile`.
			using (System.IO.TextWriter file = new System.IO.StreamWriter (persistentDataPath + "/Weapons.xml", false, System.Text.Encoding.ASCII)) {
				serializer.Serialize (file, weapons);
				file.Close ();
			}
			// The flag is set once the copy is written. From here on, every run takes the file
			// branch below.
			PlayerPrefs.SetInt ("FirstXML", 1);
			
		} else {
			// This depends on the file written by the first branch or by `SaveFile` being at the
			// same path. If it is missing, `ReadAllText` throws and `weapons` keeps its previous
			// value.
			string file = persistentDataPath + "/Weapons.xml";
			var fileText = System.IO.File.ReadAllText (file);
			XmlSerializer serializer =
				new XmlSerializer (typeof (WeaponAbstract));

			using (MemoryStream memoryStream  =
				new MemoryStream (UTF8Encoding.UTF8.GetBytes (fileText))) {
					weapons =
						(WeaponAbstract)serializer.Deserialize (memoryStream);

					memoryStream.Close ();
				}
		}



	}

	/// <summary>
	/// Overwrites Weapons.xml with the in-memory catalogue. Callers follow it with `LoadFile` so
	/// that `weapons` is the reparsed copy of what was written.
	/// </summary>
	public void SaveFile()
	{
		string path = persistentDataPath + "/Weapons.xml";

		XmlSerializer serializer =
			new XmlSerializer (typeof (WeaponAbstract));

		using (System.IO.TextWriter writer = new System.IO.StreamWriter (path, false, System.Text.Encoding.ASCII)) {
			serializer.Serialize (writer, weapons);
			writer.Close ();
		}


	}
	/// <summary>
	/// Refreshes the gold label and every bottom-list slot from the current catalogue.
	/// </summary>
	public void UpdateWeaponStore()
	{
		goldCount.text = PlayerPrefs.GetInt("gold").ToString();
		InitBottom();
	}
	/// <summary>
	/// Type 1 shows the pressed rifle tab, rifle models and rifle list. Type 2 does the same for
	/// shotguns. Types 3 and 4 behave identically: both tabs unpressed and all models and lists
	/// hidden. Any other value changes nothing. It never touches `weaponType`.
	/// </summary>
	public void TurnWeaponType(int type)
	{

		switch (type) {
		case 1:
			
			primaryButton.SetActive(false);
			primaryButtonP.SetActive(true);

			secondaryButton.SetActive(true);
			secondaryButtonP.SetActive(false);

			weaponModelsP.SetActive(true);
			weaponModelsSe.SetActive(false);

			primaryBottom.SetActive(true);
			secondaryBottom.SetActive(false);

			break;
		case 2:
			
			primaryButton.SetActive(true);
			primaryButtonP.SetActive(false);

			secondaryButton.SetActive(false);
			secondaryButtonP.SetActive(true);

			weaponModelsP.SetActive(false);
			weaponModelsSe.SetActive(true);

			primaryBottom.SetActive(false);
			secondaryBottom.SetActive(true);

			break;
		case 3:

			primaryButton.SetActive(true);
			primaryButtonP.SetActive(false);

			secondaryButton.SetActive(true);
			secondaryButtonP.SetActive(false);

			weaponModelsP.SetActive(false);
			weaponModelsSe.SetActive(false);

			primaryBottom.SetActive(false);
			secondaryBottom.SetActive(false);

			break;

		case 4:

			primaryButton.SetActive(true);
			primaryButtonP.SetActive(false);

			secondaryButton.SetActive(true);
			secondaryButtonP.SetActive(false);

			weaponModelsP.SetActive(false);
			weaponModelsSe.SetActive(false);

			primaryBottom.SetActive(false);
			secondaryBottom.SetActive(false);
				
			break;
		}
	}

	public void InitBottom()
	{

			// The fixed bound of 7 assumes `rifleWeapons` and each rifle UI array hold at least 7
			// entries; fewer throws `IndexOutOfRangeException`.
			for(int i = 0; i < 7; i++)
			{
				rifleNames[i].text = weapons.weapons.rifleWeapons[i].Name;
				riflePower[i].text = weapons.weapons.rifleWeapons[i].maxPower.ToString();
			if(weapons.weapons.rifleWeapons[i].buy)
				{
				rifleOwned[i].SetActive(true);
				rifleLocked[i].SetActive(false);
				}
				else
				{
				// Only the locked badge is switched on here; `rifleOwned[i]` is left in whatever
				// state it already had.
				rifleLocked[i].SetActive(true);
				}

			// The equipped badge follows the flag both ways, so clearing `equiped` in
			// `OnResetEquip` hides it on the next refresh.
			if(weapons.weapons.rifleWeapons[i].equiped)
				{
					rifleEquiped[i].SetActive(true);	
				}
				else
				{
					rifleEquiped[i].SetActive(false);

				}
			}
		// The same slot rules as the rifle loop apply, with a fixed count of 6 shotguns.
		for(int i = 0; i < 6; i++)
		{
			shotGunNames[i].text = weapons.weapons.shotWeapons[i].Name;
			shotGunPower[i].text = weapons.weapons.shotWeapons[i].maxPower.ToString();
			if(weapons.weapons.shotWeapons[i].buy)
			{
				shotGunOwned[i].SetActive(true);
				shotGunLocked[i].SetActive(false);
			}
			else
			{
				shotGunLocked[i].SetActive(true);
			}
			if(weapons.weapons.shotWeapons[i].equiped)
			{
				shotGunEquiped[i].SetActive(true);
			}
			else
			{
				shotGunEquiped[i].SetActive(false);

			}
		}

	}

	/// <summary>
	/// Called right after a purchase: the newly bought weapon is owned but not yet equipped, so
	/// only the equip button is shown.
	/// </summary>
	public void WeaponStateUpdation()
	{
		equip.SetActive(true);
		equiped.SetActive(false);
		buy.SetActive(false);
	}

	/// <summary>
	/// The number is 1-based; for example `number` 3 shows `riflesModel[2]` and
	/// `rifleHightLight[2]` and hides all the others. A number of 0 or beyond the array length
	/// hides every model and highlight.
	/// </summary>
	public void RifleNumber(int number)
	{
		for(int i = 0; i < riflesModel.Length;i++)
		{
			if(i+1 == number)
			{
				riflesModel[i].SetActive(true);
			}
			else
			{
			riflesModel[i].SetActive(false);
			}
		}


		for(int i = 0; i < rifleHightLight.Length;i++)
		{
			
			if(i+1 == number)
			{
				rifleHightLight[i].SetActive(true);
			}
			else
			{
				rifleHightLight[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Same 1-based show-one, hide-rest rule as `RifleNumber`, applied to shotgun models and
	/// highlights.
	/// </summary>
	public void ShotGunNumber(int number)
	{
		for(int i = 0; i < ShotGunModels.Length;i++)
		{
			if(i+1 == number)
			{
				ShotGunModels[i].SetActive(true);
			}
			else
			{
				ShotGunModels[i].SetActive(false);
			}
		}

		for(int i = 0; i < shotGunHighLight.Length;i++)
		{

			if(i+1 == number)
			{
				shotGunHighLight[i].SetActive(true);
			}
			else
			{
				shotGunHighLight[i].SetActive(false);
			}
		}
	}
	public void OnRifle1()
	{

		// Every selection handler plays the click through the AudioSource on `cam`, so `cam` must
		// carry one.
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		Weapons temp = weapons.weapons.rifleWeapons[0];

		gunName.text = temp.Name;
		gunType.text = temp.Type;
		gunMaxP.text = temp.maxPower.ToString();
		gunDamage.text = temp.damage.ToString();
		gunRange.text = temp.range.ToString();
		gunAccuracy.text = temp.accuracy.ToString();
		gunAmmo.text = temp.ammo_Capacity.ToString();
		// Bars are normalised by fixed maxima: rifle damage by 3000, range and accuracy by 120,
		// ammo by 100. For example, damage 1500 gives 0.5, and range 150 gives 1.25, which
		// `Image.fillAmount` clamps to 1.
		gunDamageBar.fillAmount = ((float)temp.damage/3000f);
		gunRangeBar.fillAmount = ((float)temp.range/120);
		gunAccuracyBar.fillAmount = ((float)temp.accuracy/120);
		gunAmmoBar.fillAmount = ((float)temp.ammo_Capacity/100f);
		gunPrice.text = temp.price.ToString();
		// A bought weapon shows equip or equipped, never buy. Unlike the other selection handlers,
		// the not-bought branch here leaves `equip` and `equiped` as they were.
		if(temp.buy)
		{
			buy.SetActive(false);
			if(temp.equiped)
			{
				equiped.SetActive(true);
				equip.SetActive(false)	;
			}
			else
			{
				equiped.SetActive(false);
				equip.SetActive(true);
			}
		}
		else
		{
			buy.SetActive(true);
		}

		// The cursor fields are set last. They decide which entry `OnEquip` and `OnBuyWeapon` act
		// on.
		RifleNumber(1);
		this.weaponNumber = 1;
		this.weaponType = 1;


	}

	/// <summary>
	/// Same as `OnRifle1` for `rifleWeapons[1]`. Its not-bought branch also hides both equip
	/// buttons, leaving buy as the only action.
	/// </summary>
	public void OnRifle2()
	{

		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		Weapons temp = weapons.weapons.rifleWeapons[1];

		gunName.text = temp.Name;
		gunType.text = temp.Type;
		gunMaxP.text = temp.maxPower.ToString();
		gunDamage.text = temp.damage.ToString();
		gunRange.text = temp.range.ToString();
		gunAccuracy.text = temp.accuracy.ToString();
		gunAmmo.text = temp.ammo_Capacity.ToString();
		gunDamageBar.fillAmount = ((float)temp.damage/3000f);
		gunRangeBar.fillAmount = ((float)temp.range/120);
		gunAccuracyBar.fillAmount = ((float)temp.accuracy/120);
		gunAmmoBar.fillAmount = ((float)temp.ammo_Capacity/100);
		gunPrice.text = temp.price.ToString();
		if(temp.buy)
		{
			buy.SetActive(false);
			if(temp.equiped)
			{
				equiped.SetActive(true);
				equip.SetActive(false)	;
			}
			else
			{
				equiped.SetActive(false);
				equip.SetActive(true);
			}
		}
		else
		{
			buy.SetActive(true);
			equip.SetActive(false);
			equiped.SetActive(false);
		}


		RifleNumber(2);
		this.weaponNumber = 2;
		this.weaponType = 1;
	}

	/// <summary>
	/// Same pattern for slot 3 (`rifleWeapons[2]`), setting the cursor to type 1, number 3.
	/// </summary>
	public void OnRifle3()
	{

		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		Weapons temp = weapons.weapons.rifleWeapons[2];

		gunName.text = temp.Name;
		gunType.text = temp.Type;
		gunMaxP.text = temp.maxPower.ToString();
		gunDamage.text = temp.damage.ToString();
		gunRange.text = temp.range.ToString();
		gunAccuracy.text = temp.accuracy.ToString();
		gunAmmo.text = temp.ammo_Capacity.ToString();
		gunDamageBar.fillAmount = ((float)temp.damage/3000f);
		gunRangeBar.fillAmount = ((float)temp.range/120);
		gunAccuracyBar.fillAmount = ((float)temp.accuracy/120);
		gunAmmoBar.fillAmount = ((float)temp.ammo_Capacity/100);
		gunPrice.text = temp.price.ToString();
		if(temp.buy)
		{
			buy.SetActive(false);
			if(temp.equiped)
			{
				equiped.SetActive(true);
				equip.SetActive(false)	;
			}
			else
			{
				equiped.SetActive(false);
				equip.SetActive(true);
			}
		}
		else
		{
			buy.SetActive(true);
			equip.SetActive(false);
			equiped.SetActive(false);
		}


		RifleNumber(3);
		this.weaponNumber = 3;
		this.weaponType = 1;
	}

	/// <summary>
	/// Same pattern for slot 4 (`rifleWeapons[3]`), setting the cursor to type 1, number 4.
	/// </summary>
	public void OnRifle4()
	{

		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		Weapons temp = weapons.weapons.rifleWeapons[3];

		gunName.text = temp.Name;
		gunType.text = temp.Type;
		gunMaxP.text = temp.maxPower.ToString();
		gunDamage.text = temp.damage.ToString();
		gunRange.text = temp.range.ToString();
		gunAccuracy.text = temp.accuracy.ToString();
		gunAmmo.text = temp.ammo_Capacity.ToString();
		gunDamageBar.fillAmount = ((float)temp.damage/3000f);
		gunRangeBar.fillAmount = ((float)temp.range/120);
		gunAccuracyBar.fillAmount = ((float)temp.accuracy/120);
		gunAmmoBar.fillAmount = ((float)temp.ammo_Capacity/100);
		gunPrice.text = temp.price.ToString();
		if(temp.buy)
		{
			buy.SetActive(false);
			if(temp.equiped)
			{
				equiped.SetActive(true);
				equip.SetActive(false)	;
			}
			else
			{
				equiped.SetActive(false);
				equip.SetActive(true);
			}
		}
		else
		{
			buy.SetActive(true);
			equip.SetActive(false);
			equiped.SetActive(false);
		}


		RifleNumber(4);
		this.weaponNumber = 4;
		this.weaponType = 1;
	}

	/// <summary>
	/// Same pattern for slot 5 (`rifleWeapons[4]`), setting the cursor to type 1, number 5.
	/// </summary>
	public void OnRifle5()
	{

		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		Weapons temp = weapons.weapons.rifleWeapons[4];

		gunName.text = temp.Name;
		gunType.text = temp.Type;
		gunMaxP.text = temp.maxPower.ToString();
		gunDamage.text = temp.damage.ToString();
		gunRange.text = temp.range.ToString();
		gunAccuracy.text = temp.accuracy.ToString();
		gunAmmo.text = temp.ammo_Capacity.ToString();
		gunDamageBar.fillAmount = ((float)temp.damage/3000f);
		gunRangeBar.fillAmount = ((float)temp.range/120);
		gunAccuracyBar.fillAmount = ((float)temp.accuracy/120);
		gunAmmoBar.fillAmount = ((float)temp.ammo_Capacity/100);
		gunPrice.text = temp.price.ToString();
		if(temp.buy)
		{
			buy.SetActive(false);
			if(temp.equiped)
			{
				equiped.SetActive(true);
				equip.SetActive(false)	;
			}
			else
			{
				equiped.SetActive(false);
				equip.SetActive(true);
			}
		}
		else
		{
			buy.SetActive(true);
			equip.SetActive(false);
			equiped.SetActive(false);
		}


		RifleNumber(5);
		this.weaponNumber = 5;
		this.weaponType = 1;
	}

	/// <summary>
	/// Same pattern for slot 6 (`rifleWeapons[5]`), setting the cursor to type 1, number 6.
	/// </summary>
	public void OnRifle6()
	{

		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		Weapons temp = weapons.weapons.rifleWeapons[5];

		gunName.text = temp.Name;
		gunType.text = temp.Type;
		gunMaxP.text = temp.maxPower.ToString();
		gunDamage.text = temp.damage.ToString();
		gunRange.text = temp.range.ToString();
		gunAccuracy.text = temp.accuracy.ToString();
		gunAmmo.text = temp.ammo_Capacity.ToString();
		gunDamageBar.fillAmount = ((float)temp.damage/3000f);
		gunRangeBar.fillAmount = ((float)temp.range/120);
		gunAccuracyBar.fillAmount = ((float)temp.accuracy/120);
		gunAmmoBar.fillAmount = ((float)temp.ammo_Capacity/100);
		gunPrice.text = temp.price.ToString();
		if(temp.buy)
		{
			buy.SetActive(false);
			if(temp.equiped)
			{
				equiped.SetActive(true);
				equip.SetActive(false)	;
			}
			else
			{
				equiped.SetActive(false);
				equip.SetActive(true);
			}
		}
		else
		{
			buy.SetActive(true);
			equip.SetActive(false);
			equiped.SetActive(false);
		}


		RifleNumber(6);
		this.weaponNumber = 6;
		this.weaponType = 1;
	}

	/// <summary>
	/// Same pattern for slot 7 (`rifleWeapons[6]`), the last slot `InitBottom` draws.
	/// </summary>
	public void OnRifle7()
	{
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		Weapons temp = weapons.weapons.rifleWeapons[6];

		gunName.text = temp.Name;
		gunType.text = temp.Type;
		gunMaxP.text = temp.maxPower.ToString();
		gunDamage.text = temp.damage.ToString();
		gunRange.text = temp.range.ToString();
		gunAccuracy.text = temp.accuracy.ToString();
		gunAmmo.text = temp.ammo_Capacity.ToString();
		gunDamageBar.fillAmount = ((float)temp.damage/3000f);
		gunRangeBar.fillAmount = ((float)temp.range/120);
		gunAccuracyBar.fillAmount = ((float)temp.accuracy/120);
		gunAmmoBar.fillAmount = ((float)temp.ammo_Capacity/100);
		gunPrice.text = temp.price.ToString();
		if(temp.buy)
		{
			buy.SetActive(false);
			if(temp.equiped)
			{
				equiped.SetActive(true);
				equip.SetActive(false)	;
			}
			else
			{
				equiped.SetActive(false);
				equip.SetActive(true);
			}
		}
		else
		{
			buy.SetActive(true);
			equip.SetActive(false);
			equiped.SetActive(false);
		}


		RifleNumber(7);
		this.weaponNumber = 7;
		this.weaponType = 1;
	}
	// Shot Gun Buttons

	public void OnShotGun1()
	{
		// Shotgun handlers mirror the rifle ones but set `weaponType` to 2 and scale damage by
		// 5000 instead of 3000. For example, damage 2500 fills half the bar.
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		Weapons temp = weapons.weapons.shotWeapons[0];

		gunName.text = temp.Name;
		gunType.text = temp.Type;
		gunMaxP.text = temp.maxPower.ToString();
		gunDamage.text = temp.damage.ToString();
		gunRange.text = temp.range.ToString();
		gunAccuracy.text = temp.accuracy.ToString();
		gunAmmo.text = temp.ammo_Capacity.ToString();
		gunDamageBar.fillAmount = ((float)temp.damage/5000f);
		gunRangeBar.fillAmount = ((float)temp.range/120);
		gunAccuracyBar.fillAmount = ((float)temp.accuracy/120);
		gunAmmoBar.fillAmount = ((float)temp.ammo_Capacity/100);
		gunPrice.text = temp.price.ToString();
		if(temp.buy)
		{
			buy.SetActive(false);
			if(temp.equiped)
			{
				equiped.SetActive(true);
				equip.SetActive(false)	;
			}
			else
			{
				equiped.SetActive(false);
				equip.SetActive(true);
			}
		}
		else
		{
			buy.SetActive(true);
			equip.SetActive(false);
			equiped.SetActive(false);
		}


		ShotGunNumber(1);
		this.weaponNumber = 1;
		this.weaponType = 2;
	}

	/// <summary>
	/// Slot 2 (`shotWeapons[1]`), setting the cursor to type 2, number 2.
	/// </summary>
	public void OnShotGun2()
	{
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		Weapons temp = weapons.weapons.shotWeapons[1];

		gunName.text = temp.Name;
		gunType.text = temp.Type;
		gunMaxP.text = temp.maxPower.ToString();
		gunDamage.text = temp.damage.ToString();
		gunRange.text = temp.range.ToString();
		gunAccuracy.text = temp.accuracy.ToString();
		gunAmmo.text = temp.ammo_Capacity.ToString();
		gunDamageBar.fillAmount = ((float)temp.damage/5000f);
		gunRangeBar.fillAmount = ((float)temp.range/120);
		gunAccuracyBar.fillAmount = ((float)temp.accuracy/120);
		gunAmmoBar.fillAmount = ((float)temp.ammo_Capacity/100);
		gunPrice.text = temp.price.ToString();
		if(temp.buy)
		{
			buy.SetActive(false);
			if(temp.equiped)
			{
				equiped.SetActive(true);
				equip.SetActive(false)	;
			}
			else
			{
				equiped.SetActive(false);
				equip.SetActive(true);
			}
		}
		else
		{
			buy.SetActive(true);
			equip.SetActive(false);
			equiped.SetActive(false);
		}


		ShotGunNumber(2);
		this.weaponNumber = 2;
		this.weaponType = 2;
	}

	/// <summary>
	/// Slot 3 (`shotWeapons[2]`), setting the cursor to type 2, number 3.
	/// </summary>
	public void OnShotGun3()
	{
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		Weapons temp = weapons.weapons.shotWeapons[2];

		gunName.text = temp.Name;
		gunType.text = temp.Type;
		gunMaxP.text = temp.maxPower.ToString();
		gunDamage.text = temp.damage.ToString();
		gunRange.text = temp.range.ToString();
		gunAccuracy.text = temp.accuracy.ToString();
		gunAmmo.text = temp.ammo_Capacity.ToString();
		gunDamageBar.fillAmount = ((float)temp.damage/5000f);
		gunRangeBar.fillAmount = ((float)temp.range/120);
		gunAccuracyBar.fillAmount = ((float)temp.accuracy/120);
		gunAmmoBar.fillAmount = ((float)temp.ammo_Capacity/100);
		gunPrice.text = temp.price.ToString();
		if(temp.buy)
		{
			buy.SetActive(false);
			if(temp.equiped)
			{
				equiped.SetActive(true);
				equip.SetActive(false)	;
			}
			else
			{
				equiped.SetActive(false);
				equip.SetActive(true);
			}
		}
		else
		{
			buy.SetActive(true);
			equip.SetActive(false);
			equiped.SetActive(false);
		}


		ShotGunNumber(3);
		this.weaponNumber = 3;
		this.weaponType = 2;
	}

	/// <summary>
	/// Slot 4 (`shotWeapons[3]`), setting the cursor to type 2, number 4.
	/// </summary>
	public void OnShotGun4()
	{
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		Weapons temp = weapons.weapons.shotWeapons[3];

		gunName.text = temp.Name;
		gunType.text = temp.Type;
		gunMaxP.text = temp.maxPower.ToString();
		gunDamage.text = temp.damage.ToString();
		gunRange.text = temp.range.ToString();
		gunAccuracy.text = temp.accuracy.ToString();
		gunAmmo.text = temp.ammo_Capacity.ToString();
		gunDamageBar.fillAmount = ((float)temp.damage/5000f);
		gunRangeBar.fillAmount = ((float)temp.range/120);
		gunAccuracyBar.fillAmount = ((float)temp.accuracy/120);
		gunAmmoBar.fillAmount = ((float)temp.ammo_Capacity/100);
		gunPrice.text = temp.price.ToString();
		if(temp.buy)
		{
			buy.SetActive(false);
			if(temp.equiped)
			{
				equiped.SetActive(true);
				equip.SetActive(false)	;
			}
			else
			{
				equiped.SetActive(false);
				equip.SetActive(true);
			}
		}
		else
		{
			buy.SetActive(true);
			equip.SetActive(false);
			equiped.SetActive(false);
		}

		ShotGunNumber(4);
		this.weaponNumber = 4;
		this.weaponType = 2;
	}

	/// <summary>
	/// Slot 5 (`shotWeapons[4]`), setting the cursor to type 2, number 5.
	/// </summary>
	public void OnShotGun5()
	{
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		Weapons temp = weapons.weapons.shotWeapons[4];

		gunName.text = temp.Name;
		gunType.text = temp.Type;
		gunMaxP.text = temp.maxPower.ToString();
		gunDamage.text = temp.damage.ToString();
		gunRange.text = temp.range.ToString();
		gunAccuracy.text = temp.accuracy.ToString();
		gunAmmo.text = temp.ammo_Capacity.ToString();
		gunDamageBar.fillAmount = ((float)temp.damage/5000f);
		gunRangeBar.fillAmount = ((float)temp.range/120);
		gunAccuracyBar.fillAmount = ((float)temp.accuracy/120);
		gunAmmoBar.fillAmount = ((float)temp.ammo_Capacity/100);
		gunPrice.text = temp.price.ToString();
		if(temp.buy)
		{
			buy.SetActive(false);
			if(temp.equiped)
			{
				equiped.SetActive(true);
				equip.SetActive(false)	;
			}
			else
			{
				equiped.SetActive(false);
				equip.SetActive(true);
			}
		}
		else
		{
			buy.SetActive(true);
			equip.SetActive(false);
			equiped.SetActive(false);
		}


		ShotGunNumber(5);
		this.weaponNumber = 5;
		this.weaponType = 2;
	}

	/// <summary>
	/// Slot 6 (`shotWeapons[5]`), the last shotgun slot `InitBottom` draws.
	/// </summary>
	public void OnShotGun6()
	{
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		Weapons temp = weapons.weapons.shotWeapons[5];

		gunName.text = temp.Name;
		gunType.text = temp.Type;
		gunMaxP.text = temp.maxPower.ToString();
		gunDamage.text = temp.damage.ToString();
		gunRange.text = temp.range.ToString();
		gunAccuracy.text = temp.accuracy.ToString();
		gunAmmo.text = temp.ammo_Capacity.ToString();
		gunDamageBar.fillAmount = ((float)temp.damage/5000f);
		gunRangeBar.fillAmount = ((float)temp.range/120);
		gunAccuracyBar.fillAmount = ((float)temp.accuracy/120);
		gunAmmoBar.fillAmount = ((float)temp.ammo_Capacity/100);
		gunPrice.text = temp.price.ToString();
		if(temp.buy)
		{
			buy.SetActive(false);
			if(temp.equiped)
			{ equiped.SetActive(true);
				equip.SetActive(false)	;
			}
			else
			{
				equiped.SetActive(false);
				equip.SetActive(true);
			}
		}
		else
		{
			buy.SetActive(true);
			equip.SetActive(false);
			equiped.SetActive(false);
		}

		ShotGunNumber(6);
		this.weaponNumber = 6;
		this.weaponType = 2;
	}
	/// <summary>
	/// Equips the selected weapon and unequips the rest of its category, so one rifle and one
	/// shotgun can be equipped at the same time. It does not check `buy`. With a `weaponNumber` of
	/// 0 the index becomes -1 and throws. A type other than 1 or 2 only plays the sound.
	/// </summary>
	public void OnEquip()
	{
	cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		int type = ActiveWeaponType();
		int number = ActiveWeaponNumber();


		switch(type)
		{
		case 1:
			// `OnResetEquip` skips the selected index, so the true set here survives the reset.
			// The save and reload then make the change persistent before the list redraws.
			weapons.weapons.rifleWeapons[number-1].equiped = true;
			OnResetEquip();
			SaveFile();
			LoadFile();
			UpdateWeaponStore();

			break;
		case 2:
			weapons.weapons.shotWeapons[number-1].equiped = true;
			OnResetEquip();
			SaveFile();
			LoadFile();
			UpdateWeaponStore();

			break;

		}
	}



	/// <summary>
	/// Loops over the model array length, not the data length, clearing `equiped` on every other
	/// slot. Each time it reaches the selected slot it switches the panel to the equipped state.
	/// </summary>
	public void OnResetEquip()
	{
		int type = ActiveWeaponType();
		int number = ActiveWeaponNumber();
		switch(type)
		{
		case 1:

			for(int i  = 0; i < riflesModel.Length; i++)
			{
				if(i == number-1)
				{
					equip.SetActive(false);
					equiped.SetActive(true);
				}
				else{
					weapons.weapons.rifleWeapons[i].equiped = false;

				}
			}

			break;
		case 2:

			for(int i  = 0; i < ShotGunModels.Length; i++)
			{
				if(i == number-1)
				{
					equip.SetActive(false);
					equiped.SetActive(true);
				}
				else{
					weapons.weapons.shotWeapons[i].equiped = false;

				}
			}

			break;

		}

	}

	/// <summary>
	/// Captures the price in `weaponPrice` for `OnYesPermission`. For example, with 500 gold and a
	/// price of 300 the confirmation panel shows 300, while with 200 gold the in-app purchase path
	/// is started instead.
	/// </summary>
	public void OnBuyWeapon()
	{
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		int type = ActiveWeaponType();
		int number = ActiveWeaponNumber();

		switch (type) {
		case 1:
			weaponPrice = weapons.weapons.rifleWeapons[number-1].price;
			if (PlayerPrefs.GetInt ("gold") >= weaponPrice) {
				permissionPanel.SetActive (true);
				permissionText.text = "Want to unlock weapon by " + weaponPrice + " Gold";
			} else {
				iapControl.PurchaseUnlockWeapons ();
			}
			break;
		case 2:
			weaponPrice = weapons.weapons.shotWeapons [number - 1].price;
			if (PlayerPrefs.GetInt ("gold") >= weaponPrice) {
				permissionPanel.SetActive (true);
				permissionText.text = "Want to unlock weapon by " + weaponPrice + " Gold";
			} else {
				iapControl.PurchaseUnlockWeapons ();
			}
			break;
		}

	}

	/// <summary>
	/// Closing the panel changes no data, so the `weaponPrice` captured earlier stays set.
	/// </summary>
	public void OnNoPermission()
	{
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		permissionPanel.SetActive(false);
	}

	/// <summary>
	/// There is no second gold check, so this relies on `OnBuyWeapon` having checked gold and set
	/// `weaponPrice`. For example, 500 gold minus a price of 300 stores 200, and `updater` is then
	/// told to refresh.
	/// </summary>
	public void OnYesPermission()
	{
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") - weaponPrice);
		updater.UpdatingGold ();
		int type = ActiveWeaponType();
		int number = ActiveWeaponNumber();

		switch(type)
		{
		case 1:
			// The price is zeroed along with setting `buy`, so the detail panel shows 0 for owned
			// weapons after the reload.
			weapons.weapons.rifleWeapons[number-1].price = 0;
			weapons.weapons.rifleWeapons[number-1].buy = true;
			SaveFile();
			LoadFile();
			UpdateWeaponStore();
			WeaponStateUpdation();
			break;
		case 2:
			weapons.weapons.shotWeapons[number-1].price = 0;
			weapons.weapons.shotWeapons[number-1].buy = true;
			SaveFile();	
			LoadFile();
			UpdateWeaponStore();
			WeaponStateUpdation();
			break;
		}

		// The panel is closed after the switch, so it closes even when `weaponType` is neither 1
		// nor 2.
		permissionPanel.SetActive(false);
	}

	public int ActiveWeaponType()
	{
		return this.weaponType;
	}

	public int ActiveWeaponNumber()
	{
		return this.weaponNumber;
	}
	public void OnBack()
	{
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		LanteLio.OnLoadingScreenAd();
		// The PlayerPrefs key "WeaponStore" set to 1 routes back to `missionSelection` and resets
		// the key to 0. Any other value restores the two main-menu objects.
		if(PlayerPrefs.GetInt("WeaponStore")==1)
		{
			PlayerPrefs.SetInt("WeaponStore",0);
			weaponBuy.SetActive(false);
			missionSelection.SetActive(true);
			// `MissionController.Start` is called directly so that the mission screen runs its
			// setup again when it is shown.
			missionSelection.GetComponent<MissionController>().Start();

		}
		else{
		backMain.SetActive(true);
		frontMain.SetActive(true);
		weaponBuy.SetActive(false);
		}

	}

	/// <summary>
	/// Opening a tab always selects its first weapon, so the cursor fields match the visible
	/// category.
	/// </summary>
	public void OnPrimaryWeapons()
	{
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		TurnWeaponType(1);
		weaponsMain.SetActive(true);
		OnRifle1();
	}

	public void OnSecondaryWeapons()
	{
		cam.GetComponent<AudioSource>().PlayOneShot(clickSound);
		TurnWeaponType(2);
		weaponsMain.SetActive(true);
		OnShotGun1();
	}

}

using System.Xml.Serialization;

/// <summary>
/// The weapon list kept in Weapons.xml. WeaponData and MissionController read and write it with
/// XmlSerializer, and the order of each array matches the store's slots.
/// </summary>
[XmlRoot("WeaponAbstract")]
public class WeaponAbstract {

	public WeaponList weapons;
}

public class WeaponList {

	public Weapons[] rifleWeapons;
	public Weapons[] shotWeapons;
}

public class Weapons {

	public string Name;
	public string Type;
	public int maxPower;
	public int damage;
	public int range;
	public int accuracy;
	public int ammo_Capacity;
	public int price;
	public bool buy;
	public bool equiped;
}

/*
 * Holds global game resources and loads them. The static res class keeps shared lookup tables
 * keyed by string. resManager's constructor fills the loot, monster-text and rune-text tables from
 * xmlParser, then builds the rune objects from the rune text. Two small containers serve XML
 * serialization of looted items and a hero list of picture and description IDs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

//////////////////////////////////////////////////
// Serializing class main info
//////////////////////////////////////////////////
[System.Xml.Serialization.XmlRootAttribute("profiles")]
public class lootContainerSerialized {
	/// <summary>
	/// name is written as the XML attribute LootName rather than as an element.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("LootName")]
	public string name ;
	public bool grabbed ;
	/// <summary>
	/// XmlSerializer needs this public parameterless constructor to create instances when reading.
	/// </summary>
	public lootContainerSerialized() {
		
	}
	public lootContainerSerialized(string name,bool grabbed) {
		this.name = name;
		this.grabbed = grabbed;
	}
}


//////////////////////////////////////////////////
// For facebook hero list
//////////////////////////////////////////////////
public class heroFacebookContainer {
	public string picID ;
	public string descID ;
	
	public heroFacebookContainer(string picID, string descID) {
		this.picID = picID ;
		this.descID = descID ;
	}
	
}


//////////////////////////////////////////////////
// Main resource class
//////////////////////////////////////////////////
public static class res {
	
	
	//////////////////////////////////////////////////
	// Dict for Descriptions
	//////////////////////////////////////////////////
	public static Dictionary<string,string[]>	runeDescriptionsText_ENG = new Dictionary<string,string[]>() ;
	public static Dictionary<string,string[]>	lootDescriptionsText_ENG = new Dictionary<string,string[]>() ;
	public static Dictionary<string,string[]>	monstersDescriptionsText_ENG = new Dictionary<string,string[]>() ;
	
	
	//////////////////////////////////////////////////
	// Dict for Items - desc & sprID
	//////////////////////////////////////////////////
	public static Dictionary<string,item_loot>	items_loot = new Dictionary<string,item_loot>() ;
	/// <summary>
	/// Rune objects keyed by rune ID, such as fireBall or ice_scroll, filled by resManager.
	/// </summary>
	public static Dictionary<string,item_rune>	items_rune = new Dictionary<string,item_rune>() ;
	/// <summary>
	/// Prefab tables; heroRes looks up res.heroes by hero prefix plus "Hero".
	/// </summary>
	public static Dictionary<string,GameObject>	menus = new Dictionary<string,GameObject>() ;
	public static Dictionary<string,GameObject>	heroes = new Dictionary<string,GameObject>() ;
	public static Dictionary<string,GameObject> enemies = new Dictionary<string,GameObject>() ;
	public static Dictionary<string,GameObject> enemiesUnique = new Dictionary<string,GameObject>() ;
	
	//////////////////////////////////////////////////
	// Dict of FXses (prefab) [menu and battle ]
	//////////////////////////////////////////////////
	public static Dictionary<string,GameObject> fxs = new Dictionary<string,GameObject>() ;
	public static Dictionary<string,GameObject> tempObjects = new Dictionary<string,GameObject>() ;
	
	
	
	//////////////////////////////////////////////////
	// Dict for sounds
	//////////////////////////////////////////////////
	public static Dictionary<string,AudioClip> music = new Dictionary<string,AudioClip>() ;
	
	//////////////////////////////////////////////////
	// Dict for achievements
	//////////////////////////////////////////////////
	public static Dictionary<string,miniAchievement> ma_description = new Dictionary<string,miniAchievement>();
	
	//////////////////////////////////////////////////
	// Dict for facebook hero list
	//////////////////////////////////////////////////
	public static Dictionary<string,heroFacebookContainer> facebookHero_dict = new Dictionary<string,heroFacebookContainer>();
	
}

//////////////////////////////////////////////////
// Rerource Manager
//////////////////////////////////////////////////
public class resManager {
	
	/// <summary>
	/// Constructing the manager replaces the loot, monster and rune tables with freshly parsed XML,
	/// discarding any earlier contents.
	/// </summary>
	public resManager() {
		res.items_loot = xmlParser.Instance.LoadLootInfo();
		res.monstersDescriptionsText_ENG = xmlParser.Instance.LoadMonsterInfo();		
		res.runeDescriptionsText_ENG = xmlParser.Instance.LoadRuneInfo();
		// This must run after the rune text load on the line above, because load_items_rune reads
		// res.runeDescriptionsText_ENG; reordering would make it read whatever table was there
		// before.
		res.items_rune = load_items_rune(LOCALIZATION.en);
	}
	
	private Dictionary<string,string>load_runeDescription_ENG() {
		Dictionary<string,string> 	dict = new Dictionary<string,string>() ;
		
		
		
		return dict ;
	}
	
	private Dictionary<string,string>load_lootDescription_ENG() {
		Dictionary<string,string> 	dict = new Dictionary<string,string>() ;
		
		
		
		return dict ;
	}
	
	/// <summary>
	/// Builds a new table of seven runes keyed by rune ID, each with its sprite path and the text
	/// pair for its display name. Only LOCALIZATION.en selects a text table; any other value leaves
	/// dict empty, and the first lookup throws KeyNotFoundException. The text table must hold every
	/// display name used below, and each entry needs at least two strings.
	/// </summary>
	private Dictionary<string,item_rune> load_items_rune(LOCALIZATION loc) {
		// For en this is replaced by the shared table itself, not by a copy.
		Dictionary<string,string[]>	dict = new Dictionary<string,string[]>() ;
		
		//	choose locale ENG load
		if(loc == LOCALIZATION.en)
			dict = res.runeDescriptionsText_ENG ;
		
		Dictionary<string,item_rune>	items_rune = new Dictionary<string,item_rune>() ;
		// Fireball is the only rune given a val, here 1.
		items_rune.Add("fireBall",new fireBall_rune("icons_ability/0",dict["Fireball"],1,
		                                            item_rune.TYPE.fireball_type,true,false));
		items_rune.Add("firstStrike",new firstStrike_rune("icons_ability/1",dict["First strike"],
		                                                  item_rune.TYPE.firstStrike_type,false,true));
		items_rune.Add("power",new power_rune("icons_ability/2",dict["Power"],
		                                      item_rune.TYPE.power_type,false,true));
		// The text key and TYPE call this rune move enemy, while its table key is teleport_scroll.
		items_rune.Add("teleport_scroll",new teleport_scroll("icons_ability/3",dict["Move enemy"],
		                                                     item_rune.TYPE.moveEnemy_type,true,false));
		items_rune.Add("polymorph_scroll",new general_scroll("icons_ability/4",dict["Polymorph"],
		                                                     item_rune.TYPE.polymorph_type,true,false));
		items_rune.Add("thunder_scroll",new thunder_scroll("icons_ability/5",dict["Lightning"],
		                                                   item_rune.TYPE.thunder_type,true,false));
		items_rune.Add("ice_scroll",new general_scroll("icons_ability/6",dict["Ice prison"],
		                                               item_rune.TYPE.icePrison_type,true,false));
		return items_rune ;
	}
	
	
	/// <summary>
	/// Declared without an access modifier, so it is private to resManager.
	/// </summary>
	enum LOCALIZATION {rus,en} ;
	
}

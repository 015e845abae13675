using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

/// <summary>
/// Reads the game data from the XML files in Resources.
/// </summary>
public class xmlParser {
	
	public static readonly xmlParser Instance = new xmlParser();
	
	//////////////////////////////////////////////////
	// Heroes
	//////////////////////////////////////////////////
	/// <summary>
	/// The hero's attributes (heroName, heroDescription, heroSkill_1 to heroSkill_4); empty for an
	/// unknown prefix.
	/// </summary>
	public Dictionary<string, string> LoadHeroInfo(string prefix) {
		Dictionary<string, string> dict = new Dictionary<string, string>();
		XmlNode hero = load("heroes").SelectSingleNode("heroes/hero[@prefix='" + prefix + "']");
		if(hero != null)
			foreach(XmlAttribute attr in hero.Attributes)
				dict[attr.Name] = attr.Value;
		return dict;
	}
	
	/// <summary>
	/// A skill of the hero; values it does not give are 0, so a skill with no valMode keeps its
	/// base values as modifiers.
	/// </summary>
	public skillRes LoadSkillInfo(string skillID, string prefix) {
		XmlElement s = (XmlElement)load("heroes").SelectSingleNode("heroes/hero[@prefix='" + prefix + "']/skill[@id='" + skillID + "']");
		skillRes skill = new skillRes(s.GetAttribute("actionID"), s.GetAttribute("skillName"),
		                              s.GetAttribute("spriteID"), s.GetAttribute("description"),
		                              num(s, "val"), num(s, "val2"), num(s, "val3"), num(s, "val4"),
		                              num(s, "valMode"), num(s, "valMode2"), num(s, "valMode3"), num(s, "valMode4"),
		                              num(s, "chance"), (int)num(s, "cost"));
		skill.skillID = skillID;
		return skill;
	}
	
	//////////////////////////////////////////////////
	// Loot, monsters, runes
	//////////////////////////////////////////////////
	public Dictionary<string, item_loot> LoadLootInfo() {
		Dictionary<string, item_loot> dict = new Dictionary<string, item_loot>();
		foreach(XmlElement i in load("loot").SelectNodes("loot/item"))
			dict.Add(i.GetAttribute("id"), new item_loot(i.GetAttribute("nameID"), i.GetAttribute("sprID"),
			                                            i.GetAttribute("descriptionID"), i.GetAttribute("quantity"),
			                                            i.GetAttribute("type"), bool.Parse(i.GetAttribute("isCastable")),
			                                            (int)num(i, "salvageCost"), i.GetAttribute("salvageType"),
			                                            i.GetAttribute("lootType"), (int)num(i, "durability"),
			                                            (int)num(i, "damageValue")));
		return dict;
	}
	
	public Dictionary<string, string[]> LoadMonsterInfo() {
		return loadDescriptions("monsters");
	}
	
	public Dictionary<string, string[]> LoadRuneInfo() {
		return loadDescriptions("runes");
	}
	
	/// <summary>
	/// Name at 0 and description at 1, keyed by id.
	/// </summary>
	private Dictionary<string, string[]> loadDescriptions(string file) {
		Dictionary<string, string[]> dict = new Dictionary<string, string[]>();
		foreach(XmlElement e in load(file).DocumentElement.SelectNodes("*"))
			dict.Add(e.GetAttribute("id"), new string[] { e.GetAttribute("name"), e.GetAttribute("description") });
		return dict;
	}
	
	private XmlDocument load(string file) {
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(((TextAsset)Resources.Load(file)).text);
		return doc;
	}
	
	private float num(XmlElement e, string attr) {
		return e.HasAttribute(attr) ? float.Parse(e.GetAttribute(attr), CultureInfo.InvariantCulture) : 0f;
	}
}

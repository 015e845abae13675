using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Keeps each hero's skill levels in PlayerPrefs, as XML of containerSkill under the hero's prefix.
/// </summary>
public class gameState {
	
	public static readonly gameState Instance = new gameState();
	
	private XmlSerializer serializer = new XmlSerializer(typeof(List<containerSkill>), new XmlRootAttribute("profiles"));
	
	public void SaveSkills(int level1, int level2, int level3, int level4, string prefixName) {
		List<containerSkill> skills = new List<containerSkill>();
		int[] levels = { level1, level2, level3, level4 };
		for(int i = 0; i < levels.Length; i++)
			skills.Add(new containerSkill("skill_" + (i + 1), levels[i]));
		StringWriter xml = new StringWriter();
		serializer.Serialize(xml, skills);
		PlayerPrefs.SetString(prefixName, xml.ToString());
	}
	
	/// <summary>
	/// The four levels in the order they were saved; a hero with nothing saved gets level 1 for each.
	/// </summary>
	public int[] LoadSkills(string prefixName) {
		if(!PlayerPrefs.HasKey(prefixName))
			return new int[] { 1, 1, 1, 1 };
		List<containerSkill> skills = (List<containerSkill>)serializer.Deserialize(new StringReader(PlayerPrefs.GetString(prefixName)));
		return skills.ConvertAll(s => s.level).ToArray();
	}
}

/*
 * Builds one playable hero from its XML record: a scene instance cloned from a prefab, rounded
 * stats, name and description IDs, and four skills loaded by ID. Skill levels persist through
 * gameState under prefixName, and saveSkills and UpdateSkill pass the level arrays in skill 1 to 4
 * order. The hero object is created hidden, and nothing here activates it.
 */
using UnityEngine;
using System.Collections.Generic;
public class heroRes {
	
	public int unlockLevel ;
	
	public int stateHP;
	public int stateAttack ;
	public float stateInitiative ;
	public float stateCrit ;
	public string nameID;
	public string descriptionID;
	
	public GameObject heroObj;
	
	//////////////////////////////////////////////////
	// List of avaliable skills
	//////////////////////////////////////////////////
	public Dictionary<string, skillRes> skills = new Dictionary<string, skillRes> ();
	
	//////////////////////////////////////////////////
	// Skills
	//////////////////////////////////////////////////
	public string	skill_1_ID,
					skill_2_ID,
					skill_3_ID,
					skill_4_ID;
	public string prefixName ;
	
	public bool availableInFree;
	/// <summary>
	/// HP and attack arrive as floats and are rounded up, so 12.2 becomes 13; initiative and crit
	/// keep their fractions.
	/// </summary>
	public heroRes(float stateHP,
	               float stateAttack,
	               float stateInitiative,
	               float stateCrit,
	               string prefixNameID,
	               int		unlockLevel,
	               bool availableInFree) {
		
		// If the hero record lacks any of the six keys read below, the dictionary indexer throws
		// KeyNotFoundException.
		Dictionary<string, string > dict = xmlParser.Instance.LoadHeroInfo(prefixNameID);
		//	load main parameters
		this.availableInFree = availableInFree;
		// res.heroes must already hold a prefab under prefixNameID + "Hero", or the lookup throws
		// before the hero exists.
		heroObj = GameObject.Instantiate(res.heroes[prefixNameID + "Hero"],new Vector3(960, 255, 25), Quaternion.identity) as GameObject;
		this.unlockLevel = unlockLevel ;
		prefixName = prefixNameID ;
		this.stateCrit = stateCrit ;
		this.stateInitiative = stateInitiative ;
		this.stateHP = Mathf.CeilToInt(stateHP) ;
		this.stateAttack = Mathf.CeilToInt(stateAttack) ;
		
		nameID = dict["heroName"] ;
		descriptionID = dict["heroDescription"] ;
		skill_1_ID = dict["heroSkill_1"];
		skill_2_ID = dict["heroSkill_2"];
		skill_3_ID = dict["heroSkill_3"];
		skill_4_ID = dict["heroSkill_4"];
		
		// Each skill ID keys its own entry, so two equal IDs among the four make Add throw.
		skills.Add(skill_1_ID, xmlParser.Instance.LoadSkillInfo(skill_1_ID, prefixNameID));
		skills.Add(skill_2_ID, xmlParser.Instance.LoadSkillInfo(skill_2_ID, prefixNameID));
		skills.Add(skill_3_ID, xmlParser.Instance.LoadSkillInfo(skill_3_ID, prefixNameID));
		skills.Add(skill_4_ID, xmlParser.Instance.LoadSkillInfo(skill_4_ID, prefixNameID));	
		
		heroObj.name = nameID + "hero";
		heroObj.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
		heroObj.SetActiveRecursively(false);
	}
	
	
	/// <summary>
	/// Passes the four levels in slot order, and gameState stores them under prefixName.
	/// </summary>
	public void saveSkills() {
		gameState.Instance.SaveSkills(skills[skill_1_ID].level, skills[skill_2_ID].level, skills[skill_3_ID].level, skills[skill_4_ID].level,prefixName);
	}
	
	public void UpdateSkill()
	{
		// The loaded array must have at least four entries, and index n goes to skill n+1.
		int[] skillLevels = gameState.Instance.LoadSkills(prefixName);
		skills[skill_1_ID].level = skillLevels[0];
		skills[skill_2_ID].level = skillLevels[1];
		skills[skill_3_ID].level = skillLevels[2];
		skills[skill_4_ID].level = skillLevels[3];
	}
	
	//	update only the last skill
	public void UpdateLastSkill(){
		int[] skillLevels = gameState.Instance.LoadSkills(prefixName);
		skills[skill_4_ID].level = skillLevels[3];
	}

}

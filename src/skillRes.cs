/*
 * Holds skill data. containerSkill is the XML-serializable pair of skill name and level. skillRes
 * holds a skill's values, chance and cost alongside modifier copies, plus a level that starts at
 * 1.
 */
using UnityEngine;
using System.Xml;

//////////////////////////////////////////////////
// Serialized container for heroes
//////////////////////////////////////////////////
[System.Xml.Serialization.XmlRootAttribute("profiles")]
public class containerSkill
{
	[System.Xml.Serialization.XmlAttributeAttribute("skillName")]
	public string skillName;
	public int level;
	public containerSkill(string skillName,int level)
	{
		this.skillName = skillName; 
		this.level = level; 
	}
	/// <summary>
	/// XmlSerializer needs this parameterless constructor to create the object before filling its
	/// fields.
	/// </summary>
	public containerSkill(){}
}

public class skillRes {
	public string actionID;
	public string skillName;
	public string spriteID;
	public string description;
	public float val;
	public float val2;
	public float val3;
	public float val4;
	public float chance;
	public int cost;
	public float chanceModifier;
	public float valModifier;
	public float valModifier2;
	public float valModifier3;
	public float valModifier4;
	public int costModifier;
	public string skillID;
	
	public int level = 1;
	
	public skillRes(){}
	
	public skillRes(string actionID, 
	                string skillName, 
	                string spriteID, 
	                string description, 
	                float val,
	                float chance,
					int cost){
		this.actionID = actionID;
		this.skillName = skillName;
		this.spriteID = spriteID;
		this.description = description;
		this.val = val;
		this.chance = chance;
		this.cost = cost;
		
		// The modifiers start equal to the base chance, value and cost, and val2 to val4 and their
		// modifiers stay 0 with this constructor.
		this.chanceModifier = chance;
		this.valModifier = val;
		this.costModifier = cost;
	}
	public skillRes(string actionID, 
	                string	skillName, 
	                string	spriteID, 
	                string	description, 
	                float	val,
	                float	val2,
	                float	val3,
	                float	val4,
	                float	valMode,
	                float	valMode2,
	                float	valMode3,
	                float	valMode4,
	                float	chance,
					int		cost){
		this.actionID = actionID;
		this.skillName = skillName;
		this.spriteID = spriteID;
		this.description = description;
		this.val = val;
		this.val2 = val2;
		this.val3 = val3;
		this.val4 = val4;
		this.chance = chance;
		this.cost = cost;
		
		
		this.chanceModifier = chance;
		
		// A valMode of 0 means no override, so all four modifiers copy val to val4. Any other
		// valMode takes all four valMode values: valMode 2 with valMode2 0 gives valModifier2 0
		// even when val2 is 5.
		if(valMode == 0f)
		{
			this.valModifier = val;
			this.valModifier2 = val2;
			this.valModifier3 = val3;
			this.valModifier4 = val4;
		}
		else
		{
			this.valModifier = valMode;
			this.valModifier2 = valMode2;
			this.valModifier3 = valMode3;
			this.valModifier4 = valMode4;
		}
		this.costModifier = cost;
	}
	
	/// <summary>
	/// skillLevel reads and writes the same level field.
	/// </summary>
	public int skillLevel{
		set{level = value;}
		get{return level;}
	}
}

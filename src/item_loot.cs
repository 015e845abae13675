/*
 * A loot item built from XML strings, each turned into an enum value by its exact name. setQUALITY
 * then scales durability and damage by tier.
 */
using UnityEngine;

public class item_loot : item {
	public enum QUALITY	{common, uncommon, rare} ;
	public enum SALVAGE_TYPE {hearts, gold} ;
	public enum TYPE {hmask_type,	attack_type,	res_stone,
		spikes_type,	angelBoots_type,	invisibility_type,
		lantern_type,	compas_type,	ringHealth_type,	treasureMap_type,
		shield_type,	sword_type,		armor_type,
		coin_type,		crit_type,		agil_type,
		poison_type,	curse_type,
		fireball_type,	firstStrike_type,	power_type,moveEnemy_type,	thunder_type,
		polymorph_type,	icePrison_type} ;
	
	public QUALITY quality ;
	public TYPE type ;
	public SALVAGE_TYPE salvage_type ;
	
	public int salvageCost ;
	
	public int durability ;
	public int damageValue ;
	
	public item_loot(string nameID, string sprID,
	                 string descriptionID,
	                 string quantity_str,
	                 string type_str,
	                 bool isCastable,
	                 int salvageCost,
	                 string salvagetype_str,
	                 string lootType_str,
	                 int durability,
	                 int damageValue) {
		
		this.nameID = nameID ;
		this.sprID = sprID ;
		this.descriptionID = descriptionID ;
		this.isCastable = isCastable ;
		this.salvageCost = salvageCost ;
		this.durability = durability ;
		this.damageValue = damageValue ;
		// Enum.Parse is case-sensitive here and throws ArgumentException on a name that matches no
		// member, so the XML strings must spell members exactly.
		this.loot_type = (LOOT_TYPE)System.Enum.Parse(typeof(LOOT_TYPE),lootType_str);
		this.quantity = (QUANTITY)System.Enum.Parse(typeof(QUANTITY),quantity_str);
		this.type = (TYPE)System.Enum.Parse(typeof(TYPE),type_str);
		this.salvage_type = (SALVAGE_TYPE)System.Enum.Parse(typeof(SALVAGE_TYPE),salvagetype_str);
	}
	
	/// <summary>
	/// Only items whose loot_type is loot take a quality, and others return unchanged. The factors
	/// apply to the current values: a rare item with durability 5 and damage 3 ends with 20 and 9,
	/// and a second call multiplies again.
	/// </summary>
	public void setQUALITY(QUALITY quality) {
		if(this.loot_type != LOOT_TYPE.loot)
			return ;
		
		this.quality = quality ;
		
		switch(quality) {
		case QUALITY.common:
			this.durability = this.durability * 1 ;
			this.damageValue *= 1 ;
			break ;
		case QUALITY.uncommon:
			this.durability = this.durability * 2 ;
			this.damageValue *= 2;
			break ;
		case QUALITY.rare:
			this.durability = this.durability * 4 ;
			this.damageValue *= 3;
			break;
		}
	}
}

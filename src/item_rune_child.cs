/*
 * Concrete rune and scroll kinds, each built the same way from a sprite ID, a two-element text
 * pair, a rune TYPE and two target flags. resManager.load_items_rune creates one instance per rune
 * and uses general_scroll for both polymorph and ice prison. Every perform override defers to
 * item_rune.perform.
 */
using UnityEngine;

public class fireBall_rune : item_rune {
	
	/// <summary>
	/// descriptionID must hold at least two entries: index 0 becomes nameID and index 1 the
	/// description ID.
	/// </summary>
	public fireBall_rune(string sprID,
	                     string[] descriptionID,
	                     int val,
	                     TYPE type,
	                     bool affectOnEnemies,
	                     bool affectOnPlayer)

	{
		
		this.nameID = descriptionID[0];
		this.sprID = sprID ;
		this.descriptionID = descriptionID[1];
		// Only the fireball constructor takes val, so the other kinds leave it at the int default
		// of 0.
		this.val = val ;
		this.type = type;
		this.affectOnEnemies = affectOnEnemies ;
		// The constructor argument affectOnPlayer is stored in affectOnHero.
		this.affectOnHero = affectOnPlayer ;
	}
	
	public override void perform() {
		base.perform();
	}
}
public class firstStrike_rune : item_rune {
	
	/// <summary>
	/// Uses the same field mapping as the fireball constructor, minus val.
	/// </summary>
	public firstStrike_rune(string sprID,
	                        string[] descriptionID,
	                        TYPE type,
	                        bool affectOnEnemies,
	                        bool affectOnPlayer)

	{
		
		this.nameID = descriptionID[0];
		this.sprID = sprID ;
		this.descriptionID = descriptionID[1];
		this.type = type;
		this.affectOnEnemies = affectOnEnemies ;
		this.affectOnHero = affectOnPlayer ;
	}
	
	public override void perform() {
		base.perform();
	}
}
public class power_rune : item_rune {
	
	public power_rune(string sprID,
	                  string[] descriptionID,
	                  TYPE type,
	                  bool affectOnEnemies,
	                  bool affectOnPlayer)

	{
		
		this.nameID = descriptionID[0];
		this.sprID = sprID ;
		this.descriptionID = descriptionID[1];
		this.type = type;
		this.affectOnEnemies = affectOnEnemies ;
		this.affectOnHero = affectOnPlayer ;
	}
	
	public override void perform() {
		base.perform();
	}
}

/// <summary>
/// Registered for the move-enemy rune, with TYPE moveEnemy_type.
/// </summary>
public class teleport_scroll : item_rune {
	public teleport_scroll(string sprID,
	                       string[] descriptionID,
	                       TYPE type,
	                       bool affectOnEnemies,
	                       bool affectOnPlayer)

	{
		this.nameID = descriptionID[0];
		this.sprID = sprID ;
		this.descriptionID = descriptionID[1];
		this.type = type;
		this.affectOnEnemies = affectOnEnemies ;
		this.affectOnHero = affectOnPlayer ;
	}
	
	public override void perform() {
		base.perform();
	}
}
/// <summary>
/// Registered as thunder_scroll, with TYPE thunder_type.
/// </summary>
public class thunder_scroll : item_rune {
	public thunder_scroll(string sprID,
	                      string[] descriptionID,
	                      TYPE type,
	                      bool affectOnEnemies,
	                      bool affectOnPlayer)

	{
		this.nameID = descriptionID[0];
		this.sprID = sprID ;
		this.descriptionID = descriptionID[1];
		this.type = type;
		this.affectOnEnemies = affectOnEnemies ;
		this.affectOnHero = affectOnPlayer ;
	}
	
	public override void perform() {
		base.perform();
	}
}
/// <summary>
/// Shared by the polymorph and ice prison entries, and only the TYPE argument tells them apart.
/// </summary>
public class general_scroll : item_rune {
	
	public general_scroll(string sprID,
	                      string[] descriptionID,
	                      TYPE type,
	                      bool affectOnEnemies,
	                      bool affectOnPlayer)

	{
		
		this.nameID = descriptionID[0];
		this.sprID = sprID ;
		this.descriptionID = descriptionID[1];
		this.type = type;
		this.affectOnEnemies = affectOnEnemies ;
		this.affectOnHero = affectOnPlayer ;
	}
	
	public override void perform() {
		base.perform();
	}
}

/*
 * Rune base class with its own TYPE enum, the targets it affects, and an overridable perform hook.
 */
using UnityEngine;

public class item_rune : item {
	public TYPE	type ;
	public bool affectOnEnemies;
	public bool affectOnHero;
	public enum TYPE	{fireball_type,	firstStrike_type,	power_type,moveEnemy_type,	thunder_type,
		polymorph_type,	icePrison_type	};
	
	public Vector3 salvageValue = new Vector3(1f,1f,1f) ;
	public item_rune() {}
	public virtual void perform() {}
}

/*
 * Base data shared by every loot item and rune: value, display IDs, castability and category
 * enums.
 */
using UnityEngine;

public class item  {
	public int	val ;
	public string nameID;
	public string sprID;
	public string descriptionID;
	public bool	isCastable ;
	public enum QUANTITY { nonConsumable, consumable } ;
	public QUANTITY quantity ;
	public enum LOOT_TYPE	{scroll,artifact,loot,weapon} ;
	public LOOT_TYPE loot_type ;
}

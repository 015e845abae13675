/*
 * Holds an achievement's name, coin price and ID.
 */
using UnityEngine;

public class miniAchievement {
	public string name;
	public int price;//for coins
	public string id;
	public miniAchievement(string name, int price, string id){
		this.name = name;
		this.price = price;
		this.id = id;
	}	
}

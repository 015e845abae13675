using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps finished copies of one prefab inactive and gives them out again before making new ones.
/// </summary>
public class objectPool {
	
	private GameObject prefab;
	private Stack<GameObject> kept = new Stack<GameObject>();
	
	public objectPool(GameObject prefab) {
		this.prefab = prefab;
	}
	
	public GameObject Instantiate(Vector3 position) {
		if(kept.Count == 0)
			return GameObject.Instantiate(prefab, position, Quaternion.identity) as GameObject;
		GameObject obj = kept.Pop();
		obj.transform.position = position;
		obj.SetActiveRecursively(true);
		return obj;
	}
	
	/// <summary>
	/// The object goes inactive and is kept for the next Instantiate.
	/// </summary>
	public void Destroy(GameObject obj) {
		obj.SetActiveRecursively(false);
		kept.Push(obj);
	}
}

using UnityEngine;

/// <summary>
/// The dungeon scene's manager: registers the hero prefabs, loads the game data and keeps the
/// splash pool.
/// </summary>
public class dungeonManager : MonoBehaviour {
	
	public static dungeonManager use;
	
	[SerializeField] private GameObject[] heroPrefabs;
	[SerializeField] private GameObject splashEffect;
	
	public objectPool splashEffectPool;
	
	void Awake() {
		use = this;
		foreach(GameObject hero in heroPrefabs)
			res.heroes[hero.name] = hero;
		new resManager();
		splashEffectPool = new objectPool(splashEffect);
	}
}

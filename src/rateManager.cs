using UnityEngine;

/// <summary>
/// Counts finished games and brings up the rate-this-app prompt every gamesToAsk games until the
/// player rates or declines.
/// </summary>
public class rateManager : MonoBehaviour {
	
	public static rateManager use;
	
	public const int gamesToAsk = 3;
	
	[SerializeField] private GameObject rateMenu;
	
	public bool dontAskMeAgain;
	public int gameCounts;
	
	void Awake() {
		use = this;
		dontAskMeAgain = PlayerPrefs.GetInt("dontAskRate", 0) == 1;
	}
	
	/// <summary>
	/// Called by the game when a game ends.
	/// </summary>
	public void gameEnded() {
		gameCounts++;
		if(gameCounts >= gamesToAsk && !dontAskMeAgain)
			GameObject.Instantiate(rateMenu, rateMenu.transform.position, Quaternion.identity);
	}
}

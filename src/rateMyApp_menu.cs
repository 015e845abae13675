/*
 * Shows the rate-the-app prompt: it pauses the game, places the menu beside the camera, and
 * answers three Messenger events. Each answer updates rateManager, then slides the menu away,
 * unpauses the game and destroys the object.
 */
using UnityEngine;
using System.Collections;
 
public class rateMyApp_menu : MonoBehaviour
{
	
	[SerializeField] private GameObject	menu;
	
	/////////////////////////////////////////////////////////////////////
	/// init
	/////////////////////////////////////////////////////////////////////
	private IEnumerator Start() {
		Messenger.Broadcast<bool>("gamePaused",true);
		// After a 0.1 s wait the menu moves to 320 units right of the camera's x and keeps its own
		// y and z.
		yield return new WaitForSeconds(0.1f);
		menu.transform.position = new Vector3(Camera.main.transform.position.x+320,menu.transform.position.y,menu.transform.position.z);
		yield return 0;
	}


	/////////////////////////////////////////////////////////////////////
	/// Menu
	/////////////////////////////////////////////////////////////////////
	void OnEnable() {
		menu.name = "rateApp_menu";
		Messenger.CoAddListener("rateApp",rateApp);
		Messenger.CoAddListener("remindLater",remindLater);
		Messenger.CoAddListener("dontRate",dontRate);
	}
	 
	/// <summary>
	/// Each removal runs only while its event is still in the event table, so a missing entry is
	/// skipped.
	/// </summary>
	void OnDisable() {
		if(Messenger.eventTable.ContainsKey("rateApp"))
			Messenger.CoRemoveListener("rateApp",rateApp);
		if(Messenger.eventTable.ContainsKey("remindLater"))
			Messenger.CoRemoveListener("remindLater",remindLater);
		if(Messenger.eventTable.ContainsKey("dontRate"))
			Messenger.CoRemoveListener("dontRate",dontRate);

	}
	
	private IEnumerator rateApp() {
		string linkID = "http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=APP_STORE_ID&pageNumber=0&sortOrdering=1&type=Purple+Software&mt=8";
		rateManager.use.dontAskMeAgain = true ;
		// PlayerPrefs keeps the dontAskRate flag across sessions.
		PlayerPrefs.SetInt("dontAskRate",1);
		Application.OpenURL(linkID);
		StartCoroutine(closeMenu());
		yield return 0;
	}
	
	private IEnumerator remindLater() {
		// Resets the game counter to -1 and sets no don't-ask flag.
		rateManager.use.gameCounts = -1 ;
		StartCoroutine(closeMenu());
		yield return 0;
	}
	
	private IEnumerator dontRate() {
		rateManager.use.dontAskMeAgain = true ;
		PlayerPrefs.SetInt("dontAskRate",1);
		StartCoroutine(closeMenu());
		yield return 0;
	}
	
	
	private IEnumerator closeMenu() {
		// Waits for the vertical slide to finish before unpausing. Destroying the object then
		// fires OnDisable, which drops the three listeners.
		yield return StartCoroutine(tween.use.Slide(menu.transform,transform.position.y+100f,transform.position.y+600f,0.05f,tween.SIDE.VERT));
		Messenger.Broadcast<bool>("gamePaused",false);
		GameObject.Destroy(gameObject);
	}
}

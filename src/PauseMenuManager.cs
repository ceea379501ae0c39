/*
 * Pause screen: enabling it stops game time and, if a UI-tagged object exists, tells that object's
 * AdManager the game is paused. The buttons switch the ad state (more games, rewarded video),
 * leave for the main menu, reload the current scene, or resume time.
 */
using UnityEngine;

public class PauseMenuManager : MonoBehaviour {

	public GameObject UI;

	void OnEnable () {
		// timeScale 0 stops Invoke and WaitForSeconds timers until onPlay or replay restarts them.
		Time.timeScale = 0;
		UI = GameObject.FindGameObjectWithTag ("UI");
		if (UI != null) {
			AdConstants.currentState = AdConstants.States.OnPause;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdManager> ().ChangeState ();
		}
	}

	public void onClickMoreGames(){
		// UI is only looked up in OnEnable, so this button and the rewarded-video button do
		// nothing if no UI-tagged object existed when the menu opened.
		if (UI != null) {
			AdConstants.currentState = AdConstants.States.OnMoreGames;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdManager> ().ChangeState ();
		}
	}

	public void onClickMainMenu(){
		// Hides the game-over menu and shows the main menu panel before the MainMenu scene loads.
		GenericSingletonClass<UIManager>.Instance.GameOverMenu.UI_Gameobject.SetActive (false);
		GenericSingletonClass<UIManager>.Instance.MainMenu.UI_Gameobject.SetActive (true);
		Application.LoadLevel ("MainMenu");
	}

	public void onclickReplay(){
		GenericSingletonClass<UIManager>.Instance.GameOverMenu.UI_Gameobject.SetActive (false);

		// Time restarts before the current scene reloads, since OnEnable stopped it.
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}

	public void onclickNextLevel(){

	}

	public void onClickRewardVideo(){
		if (UI != null) {
			AdConstants.currentState = AdConstants.States.OnRewarded;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdManager> ().ChangeState ();
		}
	}

	public void onPlay(){
		Time.timeScale = 1;
	}
}

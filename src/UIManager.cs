using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Persistent holder of every screen, the fighters' data and the arena scene names.
/// </summary>
public class UIManager : GenericSingletonClass<UIManager> {

	[System.Serializable]
	public class Menu {
		public GameObject UI_Gameobject;
	}

	[Header ("Menus")]
	public Menu MainMenu, PauseMenu, PlayerSelectionMenu, LevelSelectionMenu, ModesSelectionMenu, VersusSelectionMenu, GameOverMenu, GameSuccessMenu, KO;

	[Header ("GamePlay UI")]
	public GameObject hud, TouchControls, loadingscreeen, loadingscreeenRough, UserEnemyMessages;
	public GameObject DeadCombat1Btn, DeadCombat2Btn, DeadCombat3Btn, ComboAttackBar;

	[Header ("Scene Names")]
	public string gym = "gym", dustystreet = "dustystreet", backStage = "backStage", outside = "outside";

	[Header ("Players")]
	public Sprite[] playersAvatars;
	// The last entry is the spare opponent that stands in when a fighter would meet itself.
	public List<PlayerInfo> playerInfoList = new List<PlayerInfo> ();

	/// <summary>
	/// Runs after PrefsLoader's Awake, so a fighter bought in an earlier run stays unlocked.
	/// </summary>
	void Start () {
		for (int i = 0; i < GenericVariables.playersCount; i++) {
			if ((string)playerData (i).GetValue (null) == "unlocked") {
				playerInfoList [i].locked = false;
			}
		}
	}

	/// <summary>
	/// GenericVariables.playerData1 to playerData12, one saved string per fighter.
	/// </summary>
	System.Reflection.FieldInfo playerData (int index) {
		return typeof(GenericVariables).GetField ("playerData" + (index + 1));
	}

	public void updatePlayerData (int index) {
		playerInfoList [index].locked = false;
		playerData (index).SetValue (null, "unlocked");
	}

	GameObject[] screens () {
		return new GameObject[] { MainMenu.UI_Gameobject, PauseMenu.UI_Gameobject, PlayerSelectionMenu.UI_Gameobject, LevelSelectionMenu.UI_Gameobject,
			ModesSelectionMenu.UI_Gameobject, VersusSelectionMenu.UI_Gameobject, GameOverMenu.UI_Gameobject, GameSuccessMenu.UI_Gameobject, KO.UI_Gameobject, hud, TouchControls };
	}

	/// <summary>
	/// Callers write both "HUD" and "Hud", so names are matched ignoring case.
	/// </summary>
	GameObject screen (string name) {
		foreach (GameObject go in screens ()) {
			if (string.Equals (go.name, name, System.StringComparison.OrdinalIgnoreCase)) {
				return go;
			}
		}
		return null;
	}

	/// <summary>
	/// Shows the named screen and hides the other screens; an unknown name changes nothing.
	/// </summary>
	public void ShowMenu (string name) {
		GameObject shown = screen (name);
		if (shown == null) {
			return;
		}
		foreach (GameObject go in screens ()) {
			if (go != shown) {
				go.SetActive (false);
			}
		}
		shown.SetActive (true);
	}

	/// <summary>
	/// Shows the named screen over the others, as the touch controls come back over the HUD.
	/// </summary>
	public void ShowMenuAfterCombats (string name) {
		GameObject shown = screen (name);
		if (shown != null) {
			shown.SetActive (true);
		}
	}

	public void CloseMenu (string name) {
		GameObject shown = screen (name);
		if (shown != null) {
			shown.SetActive (false);
		}
	}
}

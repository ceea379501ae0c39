/*
 * Versus screen shown before a match. On enable it shows only the selected player's model, derives
 * the opponent from the level counter, and fills the HUD and stat panels from UIManager's
 * playerInfoList and avatar sprites, all indexed by the same character index. The play button
 * shows the loading screen, resets the dialogue counter, has GameLevelsManager build the level and
 * switches the ad state to playing.
 */
using UnityEngine;
using UnityEngine.UI;

public class VsMenuManager : MonoBehaviour {
	[Header ("Vs Players")]
	public GameObject[] players;
	[Header ("Vs Enemies")]
	public GameObject[] enemies;

	[Header ("Player Avatar in HUD")]
	public Image hudAvatar;
	public Image hudEnemyAvatar;
	[Header ("Current Selected Player Specs")]
	public Image avatar;
	public Text Region;
	public Text stars;
	public Text playername;
	public Text enemyname;
	public Text playerpower;
	public Text enemypower;
	public Text playerhealth;
	public Text enemyhealth;


	// Use this for initialization
	void OnEnable () {
		hideAllPlayers ();
		players [GenericVariables.currentSelectedPlayerIndex].SetActive (true);
		GenericSingletonClass<UIManager>.Instance.CloseMenu ("Hud");

		// Worked example: a level count of 7 with 5 players gives enemy index 2.
		GenericVariables.currentSelectedEnemy = GenericVariables.userLevelChoiceCount % GenericVariables.playersCount;

		// If the chosen enemy has the same name as the player, the last enemy slot is shown and
		// used instead, so that index must also be valid in playerInfoList and playersAvatars.
		if (players [GenericVariables.currentSelectedPlayerIndex].name == enemies [GenericVariables.currentSelectedEnemy].name) {
			enemies [enemies.Length-1].SetActive (true);
			GenericVariables.currentSelectedEnemy = enemies.Length-1;
		} else {
			// Recomputed as above, so the index is the level modulo 12 on this branch.
			GenericVariables.currentSelectedEnemy = GenericVariables.userLevelChoiceCount % GenericVariables.playersCount;
			enemies [GenericVariables.currentSelectedEnemy].SetActive (true);
		}
		hudAvatar.sprite = GenericSingletonClass<UIManager>.Instance.playersAvatars [GenericVariables.currentSelectedPlayerIndex];
		hudEnemyAvatar.sprite = GenericSingletonClass<UIManager>.Instance.playersAvatars [GenericVariables.currentSelectedEnemy];

		playerDataShowCase ();

		playername.text = GenericSingletonClass<UIManager>.Instance.playerInfoList [GenericVariables.currentSelectedPlayerIndex].name + string.Empty;
		enemyname.text = GenericSingletonClass<UIManager>.Instance.playerInfoList [GenericVariables.currentSelectedEnemy].name + string.Empty;

		// The banner shows during the match intro when the flag is 1; WaitandHide hides it again
		// once loading ends.
		if (AdConstants.shouldBannerShowInMatch == 1) {
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowBannerAd ();
		}
	}

	void playerDataShowCase(){
		// The addition happens before string concatenation, so 3 stars shows a health of 8; power
		// shows the stars as they are.
		playerhealth.text = GenericSingletonClass<UIManager>.Instance.playerInfoList [GenericVariables.currentSelectedPlayerIndex].stars+5 + string.Empty;
		enemyhealth.text = GenericSingletonClass<UIManager>.Instance.playerInfoList [GenericVariables.currentSelectedEnemy].stars+5 + string.Empty;

		playerpower.text = GenericSingletonClass<UIManager>.Instance.playerInfoList [GenericVariables.currentSelectedPlayerIndex].stars + string.Empty;
		enemypower.text = GenericSingletonClass<UIManager>.Instance.playerInfoList [GenericVariables.currentSelectedEnemy].stars + string.Empty;

		avatar.sprite = GenericSingletonClass<UIManager>.Instance.playersAvatars [GenericVariables.currentSelectedPlayerIndex];
		Region.text = string.Empty+GenericSingletonClass<UIManager>.Instance.playerInfoList [GenericVariables.currentSelectedPlayerIndex].region;
		stars.text = string.Empty+GenericSingletonClass<UIManager>.Instance.playerInfoList [GenericVariables.currentSelectedPlayerIndex].stars;


	}

	public void hideAllPlayers(){
		foreach(GameObject go in players){
			go.SetActive (false);
		}
		foreach(GameObject go in enemies){
			go.SetActive (false);
		}


	}



	public void onClickMPlayGame(){
		GenericSingletonClass<UIManager>.Instance.loadingscreeen.SetActive (true);
		// Reset so that the next ScreenMessages panel starts from txt[0].
		ScreenMessages.termCount = 0;
		GlobalAudioPlayer.PlaySFX ("CharSelect");
		GenericSingletonClass<GameLevelsManager> .Instance.GenerateGameLevel();

		GameObject UI = GameObject.FindGameObjectWithTag ("UI").gameObject;
		if (UI != null) {
			AdConstants.currentState = AdConstants.States.OnPlaying;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdManager> ().ChangeState ();
		}
	}
}

/*
 * Drives the end-of-fight panel. OnEnable runs each time the panel is shown: it mutes the scene
 * music object, shows the Next button only after a win, plays the bell and swaps touch controls
 * for the HUD. It also animates the panel in and, except after story level 1, schedules an ad
 * through AdManager. Each button handler restores Time.timeScale, hides in-game UI through the
 * UIManager singleton and loads a scene. The UI field cached in OnEnable or RateIgnore decides
 * whether ad calls are made.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverManager : MonoBehaviour {

    public Text Title;
    public Text Score;
    public GameObject NextBTN;
    public Image fillerGameProgress;
    public GameObject go;
    GameObject UI;

    public Image koIMG;
    public GameObject rateus, main;

    private void OnEnable()
    {
        // Expects an object named Music with an AudioSource in the scene; waitAndAd later restarts
        // music through AudioPlayer.
        GameObject.Find("Music").GetComponent<AudioSource>().enabled = false;

        if (GenericVariables.levelDone)
        {
            NextBTN.SetActive(true);
        }
        else
        {
            NextBTN.SetActive(false);
        }

        GameObject.FindObjectOfType<BeatEmUpTemplate.AudioPlayer>().playSFX("BELL");

        UIManager.Instance.TouchControls.SetActive(false);
        UIManager.Instance.hud.SetActive(true);

        // Starts the panel at zero scale so iTween grows it to full size over two seconds.
        go.transform.localScale = new Vector3(0, 0, 1);
        iTween.ScaleTo(go, iTween.Hash("x", 1.0f, "y", 1.0f, "delay", 0.0f, "time", 2.0f));


        // The progress bar fill is userLevelChoiceCount / 24; for example, 6 gives 0.25.
        fillerGameProgress.fillAmount = GenericVariables.userLevelChoiceCount / 24f;

		if (!LevelSelectionMenuManager.isKOStatic) {
			koIMG.gameObject.SetActive (false);
			// After story level 1, the rate-us panel replaces the main panel and no ad is
			// scheduled here; RateIgnore schedules it later.
			if (GenericVariables.userLevelChoice == 1) {
				main.SetActive (false);
				rateus.SetActive (true);
			} else {
				UI = GameObject.FindGameObjectWithTag ("UI");
				if (UI != null) {
					Invoke ("waitAndAd", 2);
				}
			}

		} else {
			koIMG.gameObject.SetActive (true);
			UI = GameObject.FindGameObjectWithTag ("UI");
			if (UI != null) {
				Invoke ("waitAndAd", 2);
			}
		}

        // Hides the first eight displayercharacters entries of the scene's SubLevelManager, so
        // that array must hold at least eight.
        for (int a = 0; a < 8; a++)
        {
            FindObjectOfType<SubLevelManager>().displayercharacters[a].SetActive(false);
        }
    }

    void progress() {
	}

    /// <summary>
    /// Invoked by name, so renaming it breaks the Invoke calls in OnEnable and RateIgnore.
    /// </summary>
    void waitAndAd() {
		GameObject.FindObjectOfType<BeatEmUpTemplate.AudioPlayer>().playMusic("Music");
        AdConstants.currentState = AdConstants.States.OnGameOver;
        GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
    }
    

    public void onClickMainMenu() {
        GlobalAudioPlayer.PlaySFX("CharSelect");
        // Time.timeScale persists across scene loads, so it is reset to 1 before leaving or
        // reloading.
        Time.timeScale = 1;

        UIManager.Instance.GameOverMenu.UI_Gameobject.SetActive(false);
        UIManager.Instance.TouchControls.SetActive(false);
        UIManager.Instance.hud.SetActive(false);
		UIManager.Instance.MainMenu.UI_Gameobject.SetActive(true);
		UIManager.Instance.loadingscreeenRough.SetActive (true);

        Application.LoadLevel("MainMenu");
    }

    public void onClickPlayerSelection() {
        GlobalAudioPlayer.PlaySFX("CharSelect");
        Time.timeScale = 1;
		
        UIManager.Instance.TouchControls.SetActive(false);
        UIManager.Instance.hud.SetActive(false);
        UIManager.Instance.GameOverMenu.UI_Gameobject.SetActive(false);
        UIManager.Instance.MainMenu.UI_Gameobject.SetActive(false);
        UIManager.Instance.PlayerSelectionMenu.UI_Gameobject.SetActive(true);

        Application.LoadLevel("MainMenu");
    }

    public void onclickReplay() {
        GlobalAudioPlayer.PlaySFX("CharSelect");
        Time.timeScale = 1;
        ScreenMessages.termCount = 0;
        GlobalAudioPlayer.PlaySFX("ButtonStart");
        UIManager.Instance.GameOverMenu.UI_Gameobject.SetActive(false);
        UIManager.Instance.TouchControls.SetActive(false);
        UIManager.Instance.hud.SetActive(false);
        UIManager.Instance.ShowMenu("HUD");
        // Reloads the current scene by index, restarting the same level.
        Application.LoadLevel(Application.loadedLevel);
    }

    public void onclickNextLevel() {
        GlobalAudioPlayer.PlaySFX("CharSelect");
        Time.timeScale = 1;
		UIManager.Instance.loadingscreeenRough.SetActive (true);
		// Story mode returns to level selection and KO mode to the KO menu. Both save progress and
		// reset the ScreenMessages counter before loading MainMenu.
		if (!LevelSelectionMenuManager.isKOStatic) {
			UIManager.Instance.GameOverMenu.UI_Gameobject.SetActive (false);
			UIManager.Instance.LevelSelectionMenu.UI_Gameobject.SetActive (true);
			UIManager.Instance.TouchControls.SetActive (false);
			UIManager.Instance.hud.SetActive (false);
			saveData ();
			ScreenMessages.termCount = 0;
		} else {
			UIManager.Instance.GameOverMenu.UI_Gameobject.SetActive (false);
			UIManager.Instance.KO.UI_Gameobject.SetActive (true);
			UIManager.Instance.TouchControls.SetActive (false);
			UIManager.Instance.hud.SetActive (false);
			saveData ();
			ScreenMessages.termCount = 0;
		}

		Application.LoadLevel ("MainMenu");
    }

    public void onClickRewardVideo()
    {
        Time.timeScale = 1;
        // UI is set only in OnEnable (not after story level 1) or in RateIgnore. If no UI-tagged
        // object was found, the reward request is skipped.
        if (UI != null)
        {
            AdConstants.currentState = AdConstants.States.OnRewarded;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
        }
    }

	public void onClickRateUs(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + AdConstants.packageName);
	}

	public void RateIgnore(){
		UI = GameObject.FindGameObjectWithTag("UI");
		if (UI != null) {
			Invoke ("waitAndAd",0.3f);
		}
	}

    public void saveData() {
        GenericVariables.saveDataToPrefs();
    }
}

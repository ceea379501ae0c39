/*
 * Drives the main menu. On enable it restores normal time, shows only the selected player's model
 * and stats, closes the HUD, fires the first-launch ad state once, and applies the saved sound
 * flag to the icon and the music mute. The buttons toggle and save the sound setting, request ad
 * states from the AdManager on the object tagged UI, open store pages, and switch screens through
 * showMenu, which turns one UIManager panel on and the others off.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour {

    [HeaderAttribute("Vs Players")]

   public GameObject[] players;

    [HeaderAttribute("Current Selected Player Specs")]

    public Image avatar;
    public Text Region;
    public Text stars;

    [HeaderAttribute("Sound Images")]

    public Sprite OnImg;
    public Sprite OffImg;
    public Image soundImage;


    /// <summary>
    /// Found in OnEnable; stays null when no object is tagged UI, and then the reward and
    /// more-games buttons skip their ad request.
    /// </summary>
    private GameObject UI;

     /// <summary>
     /// Applies the saved sound flag to the icon and to the AudioSource on the object named Music,
     /// which must exist; OnEnable schedules this with Invoke.
     /// </summary>
     void assign()
    {
        if (GenericVariables.isSoundOn)
        {
            soundImage.sprite = OnImg;
            GameObject.Find("Music").GetComponent<AudioSource>().mute = false;
        }
        else
        {
            soundImage.sprite = OffImg;
            GameObject.Find("Music").GetComponent<AudioSource>().mute = true;
        }
    }
  
    /// <summary>
    /// Flips the flag, brings the icon and the mute in line with it, then calls saveDataToPrefs so
    /// the setting is stored.
    /// </summary>
    public void onClickSoundBtn()
    {
        if (GenericVariables.isSoundOn)
        {

            GenericVariables.isSoundOn = false;
            soundImage.sprite = OffImg;
            GameObject.Find("Music").GetComponent<AudioSource>().mute = true;
        }
        else
        {
            GenericVariables.isSoundOn = true;
            soundImage.sprite = OnImg;
            GameObject.Find("Music").GetComponent<AudioSource>().mute = false;

        }
        Debug.Log(GenericVariables.isSoundOn);
        GenericVariables.saveDataToPrefs();
    }

    public void onClickRewardCoins()
    {
        // Checks the cached UI field, then looks the tagged object up again to reach its
        // AdManager.
        if (UI!=null)
        {
            AdConstants.currentState = AdConstants.States.OnRewarded;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
        }
       
    }
    public void onClickYoutube()
    {
        Application.OpenURL("https://www.youtube.com/channel/YOUR_CHANNEL_ID/");
    }
    public void onClick()
    {
        
       

    }

    public void onClickRateUs()
    {

        // The store address is built by appending AdConstants.packageName.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + AdConstants.packageName);
    }
    public void onClickMoreGames()
    {
        if (UI != null)
        {
            AdConstants.currentState = AdConstants.States.OnMoreGames;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
        }
    }


    void OnEnable()
    {
        // Sets timeScale back to 1, because Invoke and WaitForSeconds run on scaled time and would
        // stall if gameplay left it at 0.
        Time.timeScale = 1f;
        Invoke("assign", 0.8f);
        // Hides every model before showing one, so only the selected player is visible; the index
        // must be within players.
        hideAllPlayers();
       
        players[GenericVariables.currentSelectedPlayerIndex].SetActive(true);
        playerDataShowCase();
        GenericSingletonClass<UIManager>.Instance.CloseMenu("Hud");


        UI = GameObject.FindGameObjectWithTag("UI");
        // Runs only on the first enable that finds a UI object; it clears both first-time flags so
        // later returns to this menu skip it. If UI is missing, the flag stays set and the request
        // is tried on the next enable.
        if (UI!=null && GenericVariables.isfirstTime)
        {

            GenericVariables.isfirstTime = false;
            AdConstants.isfirstTime = false;
            AdConstants.currentState = AdConstants.States.OnBecomeActive;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
        }

        if (AdConstants.shouldBannerShowInMatch == 1)
        {
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowBannerAd();
        }
        // assign is scheduled both here and at 0.8 s; both calls apply the same flag, so the icon
        // matches whichever runs last.
        Invoke("assign", 0.4f);
    }
   

    private void playerDataShowCase()
    {

        avatar.sprite = GenericSingletonClass<UIManager>.Instance.playersAvatars[GenericVariables.currentSelectedPlayerIndex];

        Region.text = "" + GenericSingletonClass<UIManager>.Instance.playerInfoList[GenericVariables.currentSelectedPlayerIndex].region;
        stars.text = "" + GenericSingletonClass<UIManager>.Instance.playerInfoList[GenericVariables.currentSelectedPlayerIndex].stars;
    }


    public void hideAllPlayers()
    {
        foreach (GameObject player in players)
        {
            player.SetActive(false);
        }
    }

  /// <summary>
  /// Each recognised name turns its own panel on and the listed others off; the comparison is exact
  /// and case-sensitive, and any other name changes nothing. The KO branch does not touch
  /// PlayerSelectionMenu, and no branch touches the HUD.
  /// </summary>
  public void showMenu(string name)
    {
        if (name == "main")
        {
            GenericSingletonClass<UIManager>.Instance.MainMenu.UI_Gameobject.SetActive(true);
            GenericSingletonClass<UIManager>.Instance.PauseMenu.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.KO.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.PlayerSelectionMenu.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.LevelSelectionMenu.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.ModesSelectionMenu.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.VersusSelectionMenu.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.GameOverMenu.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.GameSuccessMenu.UI_Gameobject.SetActive(false);


        }
        if (name == "modes")
        {
            GenericSingletonClass<UIManager>.Instance.ModesSelectionMenu.UI_Gameobject.SetActive(true);
            GenericSingletonClass<UIManager>.Instance.PauseMenu.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.KO.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.PlayerSelectionMenu.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.LevelSelectionMenu.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.MainMenu.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.VersusSelectionMenu.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.GameOverMenu.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.GameSuccessMenu.UI_Gameobject.SetActive(false);

        }
        if (name == "playerselection")
        {
            GenericSingletonClass<UIManager>.Instance.PlayerSelectionMenu.UI_Gameobject.SetActive(true);
            GenericSingletonClass<UIManager>.Instance.PauseMenu.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.KO.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.ModesSelectionMenu.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.LevelSelectionMenu.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.MainMenu.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.VersusSelectionMenu.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.GameOverMenu.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.GameSuccessMenu.UI_Gameobject.SetActive(false);


        }
        //KO
        if (name == "KO")
        {
            GenericSingletonClass<UIManager>.Instance.KO.UI_Gameobject.SetActive(true);
            GenericSingletonClass<UIManager>.Instance.PauseMenu.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.ModesSelectionMenu.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.LevelSelectionMenu.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.MainMenu.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.VersusSelectionMenu.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.GameOverMenu.UI_Gameobject.SetActive(false);
            GenericSingletonClass<UIManager>.Instance.GameSuccessMenu.UI_Gameobject.SetActive(false);


        }



   
    }

    /// <summary>
    /// Play leads to the difficulty menu rather than straight to the level grid.
    /// </summary>
    public void onClickPlay()
    {
        GlobalAudioPlayer.PlaySFX("CharSelect");
        showMenu("modes");
     
    }

    public void onClickKO()
    {
        GlobalAudioPlayer.PlaySFX("CharSelect");
        showMenu("KO");

    }
    public void onClickPlayerSelectionMenu()
    {
        GlobalAudioPlayer.PlaySFX("CharSelect");
        showMenu("playerselection");
    }
}

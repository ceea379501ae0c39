/*
 * Builds the level grid for the current difficulty or for the knock-out track, and sends a clicked
 * level on to the versus-selection screen. Each time the panel is enabled it shows the selected
 * player's avatar, region and stars. It then locks every button and unlocks those up to the saved
 * progress, giving the furthest one the selected sprite and the arrow. Normal grids read
 * per-difficulty progress from GenericVariables, while the knock-out grid reads the static
 * KONumber and sets isKOStatic. A click that passes the progress check writes the chosen level
 * into GenericVariables and swaps the visible menu.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LevelSelectionMenuManager : MonoBehaviour
{
    [HeaderAttribute("Current Selected Player Specs")]

    public Image avatar;
    public Text Region;
    public Text stars;

    [HeaderAttribute("Sprites")]

    public Sprite locked;
    public Sprite unlocked;
    public Sprite selected;
    public GameObject arrow;
    [HeaderAttribute("Levels BTNs")]

    public GameObject[] level;

    public static bool reset = true;

    [HeaderAttribute("Knock Out Data")]
    public static bool isKOStatic;
    /// <summary>
    /// Inspector switch that picks which grid this instance builds, so one script can drive either
    /// the difficulty grid or the knock-out grid.
    /// </summary>
    public bool isKO;
    /// <summary>
    /// Highest open knock-out stage, counted from 1; OnClickLevelBTN_KO can lower it, and
    /// lockUnLockedLevels_KO opens every stage up to it.
    /// </summary>
    public static int KONumber = 1;
    /// <summary>
    /// Number of knock-out buttons the KO loops walk; level must hold at least this many entries.
    /// </summary>
    public static int totalKOLevel = 6;

       
    void assign()
    {
      
    }

 
    void OnEnable()
    {
        // Cleared before the branch so a normal-mode enable does not inherit true from an earlier
        // knock-out visit.
        isKOStatic = false;

        if (!isKO)
        {
            // Invoke finds the method by name after 0.5 s of scaled time, so the string must match
            // a method on this component.
            Invoke("assign", 0.5f);
            playerDataShowCase();
            // Reads GenericVariables.currentSelectedMode, which ModeMenuManager.OnClickModeClick
            // sets before this panel is shown.
            lockUnLockedLevels();

            // The banner is requested only when the flag equals 1, and it needs an active object
            // tagged UI that carries an AdController.
            if (AdConstants.shouldBannerShowInMatch == 1)
            {
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowBannerAd();
            }
        }
        else
        {
            isKOStatic = true;
            Invoke("assign", 0.5f);
            playerDataShowCase();
            lockUnLockedLevels_KO();
            if (AdConstants.shouldBannerShowInMatch == 1)
            {
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowBannerAd();
            }
        }
      
    }

   
    /// <summary>
    /// Puts the first levelsCount buttons back to the locked sprite with the padlock shown, so the
    /// unlock pass only has to open buttons and never has to close ones left over from another
    /// difficulty.
    /// </summary>
    void lockThem()
    {
        for (int i = 0; i < GenericVariables.levelsCount; i++)
        {
            level[i].GetComponent<LevelStatusOnMenus>().baseImg.sprite = locked;

            level[i].GetComponent<LevelStatusOnMenus>().lockIMG.gameObject.SetActive(true);

        }
    }

    /// <summary>
    /// levelno is 1-based. Stages above KONumber, shown as locked, do nothing.
    /// </summary>
    public void OnClickLevelBTN_KO(int levelno)
    {
        GlobalAudioPlayer.PlaySFX("CharSelect");
        if (levelno <= KONumber)
        {
            // Replaying an earlier stage lowers the unlock point: with KONumber 4, clicking 2 sets
            // it to 2, so the next grid build opens only stages 1 and 2.
            KONumber = levelno;

            // Knock-out stages are passed through unchanged, with none of the per-difficulty
            // offset that OnClickLevelBTN adds.
            GenericVariables.userLevelChoiceCount = levelno;
            // The versus screen is shown first, then the KO panel that holds this button is
            // hidden.
            GenericSingletonClass<UIManager>.Instance.VersusSelectionMenu.UI_Gameobject.SetActive(true);
            GenericSingletonClass<UIManager>.Instance.KO.UI_Gameobject.SetActive(false);
        }
    }
  
    /// <summary>
    /// Labels buttons 1 to totalKOLevel, stores each number in LevelStatusOnMenus.levelNo, opens
    /// the stages up to KONumber and marks stage KONumber as selected. Example: KONumber 3 gives
    /// stages 1 and 2 unlocked, 3 selected, and 4 to 6 locked.
    /// </summary>
    void lockUnLockedLevels_KO()
    {
        lockThem_KO();
        for (int i = 1; i <= totalKOLevel; i++)
        {

            // The loop counts from 1, so the button index is i - 1.
            level[i - 1].GetComponentInChildren<Text>().text = i + "";
            level[i - 1].GetComponent<LevelStatusOnMenus>().levelNo = i;
            if (i<= KONumber)
            {
                level[i - 1].GetComponent<LevelStatusOnMenus>().baseImg.sprite = unlocked;

                level[i - 1].GetComponent<LevelStatusOnMenus>().lockIMG.gameObject.SetActive(false);
               
            }
            // Runs after the unlock check, so on the same button the selected sprite replaces the
            // unlocked one.
            if (i == KONumber)
            {
                level[i - 1].GetComponent<LevelStatusOnMenus>().baseImg.sprite = selected;

                // The arrow sits 20 units above the chosen button's anchored position;
                // anchoredPosition is measured against each rect's own anchors, so this lines up
                // only when the arrow and the buttons share a parent and anchors.
                arrow.GetComponent<RectTransform>().anchoredPosition = new Vector2(level[i - 1].GetComponent<RectTransform>().anchoredPosition.x,
                    level[i - 1].GetComponent<RectTransform>().anchoredPosition.y + 20f);
            }
        }
    }

    /// <summary>
    /// Same reset as lockThem, but over totalKOLevel buttons instead of levelsCount.
    /// </summary>
    public void lockThem_KO()
    {
        for (int i = 1; i <= totalKOLevel; i++)
        {
            level[i - 1].GetComponent<LevelStatusOnMenus>().baseImg.sprite = locked;

            level[i - 1].GetComponent<LevelStatusOnMenus>().lockIMG.gameObject.SetActive(true);

        }
    }




    /// <summary>
    /// levelno counts from 1 within the current difficulty page, and a click beyond that
    /// difficulty's progress does nothing. userLevelChoice keeps the page number, while
    /// userLevelChoiceCount adds levelsCount for each difficulty step to give a global index.
    /// Example with levelsCount 10: in hard mode (2), button 3 gives 3 + 2 * 10 = 23.
    /// </summary>
    public void OnClickLevelBTN(int levelno)
    {
        GlobalAudioPlayer.PlaySFX("CharSelect");
        // Modes 0 to 3 are tested with separate ifs; only one can match, because nothing inside a
        // branch changes currentSelectedMode.
        if (GenericVariables.currentSelectedMode == 0)
        {
            if (levelno <= GenericVariables.easyModeCurrentLevel)
            {
                GenericVariables.userLevelChoice = levelno;
                #region levelNO calculation

                // Easy needs no offset, so the global index equals the button number.
                GenericVariables.userLevelChoiceCount = (levelno);
                #endregion
                GenericSingletonClass<UIManager>.Instance.VersusSelectionMenu.UI_Gameobject.SetActive(true);
                GenericSingletonClass<UIManager>.Instance.LevelSelectionMenu.UI_Gameobject.SetActive(false);
            }
            else
            {
                //Not unlocked yet
            }
        }
        if (GenericVariables.currentSelectedMode == 1)
        {
            if (levelno <= GenericVariables.mediumCurrentLevel)

            {
                GenericVariables.userLevelChoice = levelno;

                #region levelNO calculation

                // Medium follows easy: with levelsCount 10, button 4 becomes 14.
                GenericVariables.userLevelChoiceCount = (levelno + GenericVariables.levelsCount);
                #endregion


                GenericSingletonClass<UIManager>.Instance.VersusSelectionMenu.UI_Gameobject.SetActive(true);
                GenericSingletonClass<UIManager>.Instance.LevelSelectionMenu.UI_Gameobject.SetActive(false);
            }
            else
            {
                //Not unlocked yet
            }
        }
        if (GenericVariables.currentSelectedMode == 2)
        {
            if (levelno <= GenericVariables.hardModeCurrentLevel)
            {

                GenericVariables.userLevelChoice = levelno;

                #region levelNO calculation

                GenericVariables.userLevelChoiceCount = (levelno + 2 * GenericVariables.levelsCount);
                #endregion
                GenericSingletonClass<UIManager>.Instance.VersusSelectionMenu.UI_Gameobject.SetActive(true);
                GenericSingletonClass<UIManager>.Instance.LevelSelectionMenu.UI_Gameobject.SetActive(false);
            }
            else
            {
                //Not unlocked yet
            }
        }
        if (GenericVariables.currentSelectedMode == 3)
        {
            if (levelno <= GenericVariables.hellModeCurrentLevel)
            {
                GenericVariables.userLevelChoice = levelno;


                #region levelNO calculation

                // Hell follows hard: with levelsCount 10, button 1 becomes 31.
                GenericVariables.userLevelChoiceCount = (levelno + 3 * GenericVariables.levelsCount);
                #endregion
                GenericSingletonClass<UIManager>.Instance.VersusSelectionMenu.UI_Gameobject.SetActive(true);
                GenericSingletonClass<UIManager>.Instance.LevelSelectionMenu.UI_Gameobject.SetActive(false);
            }
            else
            {
                //Not unlocked yet
            }
        }

        

    }

    /// <summary>
    /// For the current difficulty, button i (counted from 0) is unlocked when i is below that
    /// difficulty's progress, and the button at progress - 1 gets the selected sprite and the
    /// arrow. Progress therefore counts open levels: progress 4 opens buttons 0 to 3 and selects
    /// button 3. With progress 0 no button opens, and the arrow stays where it was.
    /// </summary>
    void lockUnLockedLevels()
    {
        // Locks everything first, so moving from a difficulty with more progress does not leave
        // extra buttons open.
        lockThem();
        if (GenericVariables.currentSelectedMode == 0)
        {


            for (int i = 0; i < GenericVariables.levelsCount; i++)
            {
                level[i].GetComponentInChildren<Text>().text = (i + 1) + "";
                level[i].GetComponent<LevelStatusOnMenus>().levelNo = i + 1;
                if (i < GenericVariables.easyModeCurrentLevel)
                {
                    level[i].GetComponent<LevelStatusOnMenus>().baseImg.sprite = unlocked;

                    level[i].GetComponent<LevelStatusOnMenus>().lockIMG.gameObject.SetActive(false);
                }

                if (i == GenericVariables.easyModeCurrentLevel - 1)
                {
                    level[i].GetComponent<LevelStatusOnMenus>().baseImg.sprite = selected;
                    
                    arrow.GetComponent<RectTransform>().anchoredPosition = new Vector2(level[i].GetComponent<RectTransform>().anchoredPosition.x,
                        level[i].GetComponent<RectTransform>().anchoredPosition.y + 20f);
                }

            }
        }
        else
       if (GenericVariables.currentSelectedMode == 1)
        {

            for (int i = 0; i < GenericVariables.levelsCount; i++)
            {
                Debug.Log("Coming: " + GenericVariables.mediumCurrentLevel);
                // Medium labels and levelNo continue after easy: with levelsCount 10, they run
                // from 11 to 20.
                level[i].GetComponentInChildren<Text>().text = (GenericVariables.levelsCount + (i + 1)) + "";
                level[i].GetComponent<LevelStatusOnMenus>().levelNo = GenericVariables.levelsCount + (i + 1);
                if (i < GenericVariables.mediumCurrentLevel)
                {
                    level[i].GetComponent<LevelStatusOnMenus>().baseImg.sprite = unlocked;

                    level[i].GetComponent<LevelStatusOnMenus>().lockIMG.gameObject.SetActive(false);
                }
                if (i == GenericVariables.mediumCurrentLevel - 1)
                {
                    level[i].GetComponent<LevelStatusOnMenus>().baseImg.sprite = selected;

                    arrow.GetComponent<RectTransform>().anchoredPosition = new Vector2(level[i].GetComponent<RectTransform>().anchoredPosition.x,
                        level[i].GetComponent<RectTransform>().anchoredPosition.y + 20f);
                }

            }
        }
        else
        if (GenericVariables.currentSelectedMode == 2)
        {

            for (int i = 0; i < GenericVariables.levelsCount; i++)
            {
                // Hard labels and levelNo run from 2 * levelsCount + 1, which is 21 to 30 when
                // levelsCount is 10.
                level[i].GetComponentInChildren<Text>().text = (2 * GenericVariables.levelsCount + (i + 1)) + "";
                level[i].GetComponent<LevelStatusOnMenus>().levelNo = 2 * GenericVariables.levelsCount + (i + 1);
                if (i < GenericVariables.hardModeCurrentLevel)
                {
                    level[i].GetComponent<LevelStatusOnMenus>().baseImg.sprite = unlocked;

                    level[i].GetComponent<LevelStatusOnMenus>().lockIMG.gameObject.SetActive(false);
                }

                if (i == GenericVariables.hardModeCurrentLevel - 1)
                {
                    level[i].GetComponent<LevelStatusOnMenus>().baseImg.sprite = selected;

                    arrow.GetComponent<RectTransform>().anchoredPosition = new Vector2(level[i].GetComponent<RectTransform>().anchoredPosition.x,
                        level[i].GetComponent<RectTransform>().anchoredPosition.y + 20f);
                }

            }
        }
        else
        if (GenericVariables.currentSelectedMode == 3)
        {

            for (int i = 0; i < GenericVariables.levelsCount; i++)
            {
                // Here the label shows the page number, while levelNo on the next line stores the
                // global number.
                level[i].GetComponentInChildren<Text>().text = (i + 1) + "";
                level[i].GetComponent<LevelStatusOnMenus>().levelNo = 3 * GenericVariables.levelsCount + (i + 1);

                if (i < GenericVariables.hellModeCurrentLevel)
                {
                    level[i].GetComponent<LevelStatusOnMenus>().baseImg.sprite = unlocked;

                    level[i].GetComponent<LevelStatusOnMenus>().lockIMG.gameObject.SetActive(false);
                }

                if (i == GenericVariables.hellModeCurrentLevel - 1)
                {
                    level[i].GetComponent<LevelStatusOnMenus>().baseImg.sprite = selected;

                    arrow.GetComponent<RectTransform>().anchoredPosition = new Vector2(level[i].GetComponent<RectTransform>().anchoredPosition.x,
                        level[i].GetComponent<RectTransform>().anchoredPosition.y + 20f);
                }

            }
        }
    }

    void Start()
    {
    }


    
    void Update()
    {
    }

    /// <summary>
    /// Looks up the avatar and the player info at currentSelectedPlayerIndex in UIManager, so that
    /// index must be valid for both lists; the empty-string prefix turns region and stars into
    /// text.
    /// </summary>
    private void playerDataShowCase()
    {

        avatar.sprite = GenericSingletonClass<UIManager>.Instance.playersAvatars[GenericVariables.currentSelectedPlayerIndex];

        Region.text = "" + GenericSingletonClass<UIManager>.Instance.playerInfoList[GenericVariables.currentSelectedPlayerIndex].region;
        stars.text = "" + GenericSingletonClass<UIManager>.Instance.playerInfoList[GenericVariables.currentSelectedPlayerIndex].stars;
    }
}

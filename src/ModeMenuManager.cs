/*
 * Runs the difficulty menu. On enable it highlights the first of three animated images and unlocks
 * medium or hard once the previous difficulty's progress reaches levelsCount. It then hides the
 * lock covers of unlocked modes one by one at 0.2 s steps. Choosing a mode only stores it in
 * currentSelectedMode; onClickMode shows the loading screen and loads the scene that UIManager
 * names gym.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ModeMenuManager : MonoBehaviour
{

    [HeaderAttribute("Modes Lockers")]

    public GameObject mediumLocker;
    public GameObject hardLocker;
    public GameObject hellLocker;

    [HeaderAttribute("Current Selected Player Specs")]

    public Image avatar;
    public Text Region;
    public Text stars;
    public Image[] img;
    private GameObject UI;

  public void onClickRewardCoins()
    {
            AdConstants.currentState = AdConstants.States.OnRewarded;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
      
    }

    void assign()
    {
        // Progress equal to levelsCount means every easy level is open, so medium unlocks and the
        // highlight moves to image 1. If medium is also full, hard unlocks and the highlight moves
        // to image 2; the hell flag is not changed here.
        if (GenericVariables.easyModeCurrentLevel == GenericVariables.levelsCount)
        {

            GenericVariables.mediumModeLocked = false;
            UpdateStatus(1);
        }

        if (GenericVariables.mediumCurrentLevel == GenericVariables.levelsCount)
        {

            GenericVariables.hardModeLocked = false;
            UpdateStatus(2);
        }

    }
    /// <summary>
    /// Shows and animates only img[index] and hides and stops the rest, so an index outside 0 to 2
    /// hides all three; img needs at least three entries.
    /// </summary>
    public void UpdateStatus(int index)
    {
        for (int i = 0; i < 3; i++)
        {
            if (i == index)
            {
                img[i].gameObject.SetActive(true);
                img[i].GetComponent<Animator>().enabled = true;
            }
            else
            {
                img[i].gameObject.SetActive(false);
                img[i].GetComponent<Animator>().enabled = false;
            }
        }
    }

    void OnEnable()
    {
        UpdateStatus(0);
        UI = GameObject.FindGameObjectWithTag("UI");
        Invoke("assign", 0f);
        // The coroutine's first check waits 0.2 s, which gives the invoked assign time to clear
        // the mode flags first.
        StartCoroutine(MenusLockingUnLocking2());
        playerDataShowCase();
    }

    
    /// <summary>
    /// Same checks as the coroutine below, but done all at once.
    /// </summary>
    void MenusLockingUnLocking()
    {
        if (!GenericVariables.mediumModeLocked)
        {
            mediumLocker.SetActive(false);
        }
        if (!GenericVariables.hardModeLocked)
        {
            hardLocker.SetActive(false);
        }
        if (!GenericVariables.hellModeLocked)
        {
            hellLocker.SetActive(false);
        }
    }


    /// <summary>
    /// Staggers the reveal by 0.2 s per mode; it only hides lockers, and nothing in this class
    /// shows them again.
    /// </summary>
    IEnumerator MenusLockingUnLocking2()
    {
        yield return new WaitForSeconds(0.2f);
        if (!GenericVariables.mediumModeLocked)
        {
            mediumLocker.SetActive(false);
        }
        yield return new WaitForSeconds(0.2f);
        if (!GenericVariables.hardModeLocked)
        {
            hardLocker.SetActive(false);
        }
        yield return new WaitForSeconds(0.2f);
        if (!GenericVariables.hellModeLocked)
        {
            hellLocker.SetActive(false);
        }
    }

    public void onClickMoreGames()
    {
        if (UI != null)
        {
            AdConstants.currentState = AdConstants.States.OnMoreGames;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
        }
    }
    private void playerDataShowCase()
    {

        avatar.sprite = GenericSingletonClass<UIManager>.Instance.playersAvatars[GenericVariables.currentSelectedPlayerIndex];

        Region.text = "" + GenericSingletonClass<UIManager>.Instance.playerInfoList[GenericVariables.currentSelectedPlayerIndex].region;
        stars.text = "" + GenericSingletonClass<UIManager>.Instance.playerInfoList[GenericVariables.currentSelectedPlayerIndex].stars;
    }

    public void OnClickModeClick(int mode)
    {
        GlobalAudioPlayer.PlaySFX("CharSelect");
        GenericVariables.currentSelectedMode = mode;
    }

    public void onClickMode()
    {
        // The loading screen is switched on before the scene load starts, so it is visible during
        // the change.
        GenericSingletonClass<UIManager>.Instance.loadingscreeen.SetActive(true);
        GlobalAudioPlayer.PlaySFX("CharSelect");
        Application.LoadLevel(GenericSingletonClass<UIManager>.Instance.gym);
       


    }
   
}

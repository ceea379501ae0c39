/*
 * Runs the character picker. A tentative index decides which model, avatar, region, stars and
 * price are shown, and whether Buy or Select appears; the committed currentSelectedPlayerIndex
 * changes only on Select. Buying takes the coins, marks the player unlocked through
 * UIManager.updatePlayerData, refreshes the view and saves. A coroutine then closes the dialog,
 * commits the player and returns to the main menu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class PlayerSelectionMenuManager : MonoBehaviour
{
    [HeaderAttribute("Drag All players Here")]

    public GameObject[] players;

    [HeaderAttribute("Drag All players Avatars")]

    public Sprite[] playersAvatars;

    [HeaderAttribute("Players Avatars placement and Data")]

    public GameObject playerAvatarPlacement;
    public GameObject regionPlacement;
    public GameObject starsplacement;
    public GameObject buyBTN;
    public GameObject selectBTN;
    public GameObject ConfirmationDialog;
    public Text messageTOUser;
    public GameObject unlockBTN;
    public Text mainValue;
    public Text dialogValue;

 

    /// <summary>
    /// Index into UIManager.playerInfoList of the player on display; it is committed only by
    /// onClickSelectBTN.
    /// </summary>
    public int temprarySelectedPlayer;
    public float temporaryPricePlayer = 200;

    private GameObject UI;
    void OnEnable()
    {
       
        hideAllPlayers();
        temprarySelectedPlayer = GenericVariables.currentSelectedPlayerIndex;
        // Opens on the committed player so the screen first shows the current choice.
        playerIMGBTNClicked(GenericVariables.currentSelectedPlayerIndex);

    }

   public void hideAllPlayers()
    {
        foreach (GameObject player in players)
        {
            player.SetActive(false);
        }
    }

  public void onClickPlayerBTNs(int playerIndex)
    {
        GlobalAudioPlayer.PlaySFX("CharSelect");
        // Buttons pass numbers counted from 1, so button 1 maps to list index 0.
        temprarySelectedPlayer = playerIndex - 1;

        
        // playerIMGBTNClicked only turns one model on, so the others must be hidden first.
        hideAllPlayers();

       
        temporaryPricePlayer = GenericSingletonClass<UIManager>.Instance.playerInfoList[temprarySelectedPlayer].price;
        playerIMGBTNClicked(temprarySelectedPlayer);
    }

    public void onClickSelectBTN()
    {
        GlobalAudioPlayer.PlaySFX("CharSelect");
        GenericVariables.currentSelectedPlayerIndex = temprarySelectedPlayer;
        selectBTN.GetComponentInChildren<Text>().text = "SELECTED";
         
        GenericVariables.saveDataToPrefs();
    }

    public void onClickBuyBTN()
    {
        GlobalAudioPlayer.PlaySFX("CharSelect");
        ConfirmationDialog.SetActive(true);
        unlockBTN.SetActive(true);
       

    }

    /// <summary>
    /// Paces the exit after a purchase: the dialog closes at 0.5 s, the player is committed 0.3 s
    /// later, and after another 0.3 s this panel turns off and the main menu turns on.
    /// </summary>
    IEnumerator waitandOff()
    {
        yield return new WaitForSeconds(0.5f);
        ConfirmationDialog.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        onClickSelectBTN();
        yield return new WaitForSeconds(0.3f);
        gameObject.SetActive(false);
        GenericSingletonClass<UIManager>.Instance.MainMenu.UI_Gameobject.SetActive(true);
    }


    public void onClickUnLockPlayer()
    {
        GlobalAudioPlayer.PlaySFX("CharSelect");
        // Both conditions must hold: enough coins and the player still locked. Example: 500 coins
        // and a price of 200 leave 300.
        if (GenericVariables.totalCoins >= GenericSingletonClass<UIManager>.Instance.playerInfoList[temprarySelectedPlayer].price && GenericSingletonClass<UIManager>.Instance.playerInfoList[temprarySelectedPlayer].locked)
        {
            GenericVariables.totalCoins -= GenericSingletonClass<UIManager>.Instance.playerInfoList[temprarySelectedPlayer].price;
            messageTOUser.text = "Congrats! You Unlocked it";
            GenericSingletonClass<UIManager>.Instance.updatePlayerData(temprarySelectedPlayer);
            unlockBTN.SetActive(false);
            // Redrawn after updatePlayerData, so the now-unlocked player shows Select instead of
            // Buy.
            playerIMGBTNClicked(temprarySelectedPlayer);
            GetComponent<PlayerLockStatus>().UpdateStatus();
            GenericVariables.saveDataToPrefs();
            StartCoroutine(waitandOff());
        }
        else
        {
            messageTOUser.text = "OOPS! Not Enough Coins";
        }
    }

    public void onClickRewardCoins()
    {
        UI = GameObject.FindGameObjectWithTag("UI");
        if (UI != null)
        {
            AdConstants.currentState = AdConstants.States.OnRewarded;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
        }
       
    }

    /// <summary>
    /// Fills the detail view for one index without hiding other models. A locked player shows Buy;
    /// an unlocked one shows Select, labelled SELECTED when it is the committed player and SELECT
    /// otherwise.
    /// </summary>
    void playerIMGBTNClicked(int index)
    {
        players[index].SetActive(true);
       // The avatar comes from UIManager's list, not from this class's own playersAvatars array.
       playerAvatarPlacement.GetComponent<Image>().sprite= GenericSingletonClass<UIManager>.Instance.playersAvatars[index];
        regionPlacement.GetComponent<Text>().text = GenericSingletonClass<UIManager>.Instance.playerInfoList[index].region;
       starsplacement.GetComponent<Text>().text = GenericSingletonClass<UIManager>.Instance.playerInfoList[index].stars.ToString();
        mainValue.text = "X " + GenericSingletonClass<UIManager>.Instance.playerInfoList[index].price + "";
        dialogValue.text = "X " + GenericSingletonClass<UIManager>.Instance.playerInfoList[index].price + "";
        if (GenericSingletonClass<UIManager>.Instance.playerInfoList[index].locked)
            {
                buyBTN.SetActive(true);
                selectBTN.SetActive(false);

            }
            else
            {
                buyBTN.SetActive(false);
                selectBTN.SetActive(true);
            if (GenericVariables.currentSelectedPlayerIndex == index)
            {
                selectBTN.GetComponentInChildren<Text>().text = "SELECTED";
            }
            else
            {
                selectBTN.GetComponentInChildren<Text>().text = "SELECT";
            }
        }
    }


}

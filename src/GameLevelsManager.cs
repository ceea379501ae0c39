/*
 * Ends a fight, settles its coin reward and picks which scene to load for a level.
 * onLevelEndGameStatus reads shared GenericVariables state (levelDone, the selected mode and
 * level, and the per-mode progress counters). It opens the success or failure menu, advances KO or
 * story progress, adds the reward to totalCoins and saves everything through saveDataToPrefs.
 * Scene names come from the UIManager singleton. The enemy and Enemyarmy arrays are read by the
 * index currentSelectedEnemy when a level spawns its boss and army.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameLevelsManager : GenericSingletonClass<GameLevelsManager>
{
    [Header("Players in GamePlay")]
    public GameObject[] player;

    /// <summary>
    /// Boss candidates: one entry is instantiated per level, chosen by
    /// GenericVariables.currentSelectedEnemy, so the array needs an entry for every value that
    /// index can take.
    /// </summary>
    [Header("Enemies in GamePlay")]
    public GameObject[] enemy;

    /// <summary>
    /// Army enemies: the same currentSelectedEnemy index picks one entry, which is instantiated
    /// seven times per level.
    /// </summary>
    [Header("Army of Ememies")]
    public GameObject[] Enemyarmy;

    [Header("Level Ememies")]
	public GameObject[] levelEnemies;

    /// <summary>
    /// Coin rewards: win is paid for clearing a new level, loss for a failure or a replay of a
    /// level already cleared.
    /// </summary>
    private int win = 20, loss = 5;


    /// <summary>
    /// Always loads the gym scene, whatever level or mode is selected.
    /// </summary>
    public void GenerateGameLevel()
    {
        GenerateEnvironmentForWrestlingBattle();
    }

	private void GenerateEnvironmentForWrestlingBattle()
	{
		Application.LoadLevel(UIManager.Instance.gym);
	}




    /// <summary>
    /// Maps userLevelChoice in pairs to a scene: 1–2 gym, 3–4 dustystreet, 5–6 backStage, 7–8
    /// outside, and 9–10 dustystreet again. Any other value loads nothing, but
    /// showTargetedEnemiesArmy is still scheduled three seconds later.
    /// </summary>
    private void GenerateEnvironment()
    {
		
        if (GenericVariables.userLevelChoice == 1 || GenericVariables.userLevelChoice == 2)
        {
            Application.LoadLevel(UIManager.Instance.gym);
        }
        else if (GenericVariables.userLevelChoice == 3 || GenericVariables.userLevelChoice == 4)
        {
            Application.LoadLevel(UIManager.Instance.dustystreet);
        }
        else if (GenericVariables.userLevelChoice == 5 || GenericVariables.userLevelChoice == 6)
        {
            Application.LoadLevel(UIManager.Instance.backStage);
        }
        else if (GenericVariables.userLevelChoice == 7 || GenericVariables.userLevelChoice == 8)
        {
            Application.LoadLevel(UIManager.Instance.outside);
        }
        else if (GenericVariables.userLevelChoice == 9 || GenericVariables.userLevelChoice == 10)
        {
            Application.LoadLevel(UIManager.Instance.dustystreet);
        }

        Invoke("showTargetedEnemiesArmy", 3.0f);
    }

    public void showTargetedEnemiesArmy()
    {
    }


    #region for mode level playing


    public void easyModeLevel()
    {
    }

    public void mediumModeLevel()
    {
    }

    public void hardModeLevel()
    {
    }

    public void hellModeLevel()
    {
    }
    #endregion


    #region Level End


    /// <summary>
    /// Must run after GenericVariables.levelDone is set for the finished fight, because both the
    /// menu shown and the reward depend on it. Both branches write the title into GameOverMenu's
    /// GameOverManager.
    /// </summary>
    public void onLevelEndGameStatus()
    {
        if (GenericVariables.levelDone)
        {
            GenericSingletonClass<UIManager>.Instance.GameSuccessMenu.UI_Gameobject.SetActive(true);
            GenericSingletonClass<UIManager>.Instance.GameOverMenu.UI_Gameobject.GetComponent<GameOverManager>().Title.text = "Level Suceeded";
            // KO progress: a win moves to the next KO level, capped at totalKOLevel, and a loss
            // restarts the run at level 1.
            LevelSelectionMenuManager.KONumber++;
            if (LevelSelectionMenuManager.KONumber >= LevelSelectionMenuManager.totalKOLevel)
            {
                LevelSelectionMenuManager.KONumber = LevelSelectionMenuManager.totalKOLevel;
            }
        }
        else
        {
            GenericSingletonClass<UIManager>.Instance.GameOverMenu.UI_Gameobject.SetActive(true);
            GenericSingletonClass<UIManager>.Instance.GameOverMenu.UI_Gameobject.GetComponent<GameOverManager>().Title.text = "Level Failed";
            LevelSelectionMenuManager.KONumber = 1;
        }

        // Resets the ScreenMessages counter so the next fight starts from zero.
        ScreenMessages.termCount = 0;

        // The default payout is loss. Only a win on the newest unlocked story level, or any KO
        // win, raises it.
        int earn = loss;
        // Story modes pay win only when the played level is the newest unlocked one; replaying
        // an earlier level (userLevelChoice below the mode's current level) pays loss even on a
        // win.
        if (!LevelSelectionMenuManager.isKOStatic)
        {
            if (GenericVariables.currentSelectedMode == 0)
            {
                if (GenericVariables.userLevelChoice < GenericVariables.easyModeCurrentLevel)
                {
                    earn = loss;
                }
                else
                {
                    if (GenericVariables.levelDone)
                    {

                        // Example: easyModeCurrentLevel 3, userLevelChoice 3 and a win make
                        // progress 4, earn 20, and advance currentSelectedLevelNo. With
                        // userLevelChoice 2, the same win pays 5 and nothing advances.
                        GenericVariables.easyModeCurrentLevel++;
                        earn = win;
                        GenericVariables.currentSelectedLevelNo++;
                    }
                    else
                    {
                        earn = loss;
                    }
                }

                // Winning level 15 pushes progress to 16. It is clamped back to levelsCount (15),
                // and the selected mode moves on to medium (1).
                if (GenericVariables.easyModeCurrentLevel > GenericVariables.levelsCount)
                {
                    GenericVariables.easyModeCurrentLevel = GenericVariables.levelsCount;
                    GenericVariables.currentSelectedMode = 1;
                }

            }
            else if (GenericVariables.currentSelectedMode == 1)
            {
                if (GenericVariables.userLevelChoice < GenericVariables.mediumCurrentLevel)
                {
                    earn = loss;

                }
                else
                {

                    if (GenericVariables.levelDone)
                    {
                        print("Done " + GenericVariables.levelDone);
                        GenericVariables.mediumCurrentLevel++;
                        earn = win;
                        GenericVariables.currentSelectedLevelNo++;

                    }
                    else
                    {
                        earn = loss;
                    }
                }
                // Same cap as easy mode; finishing medium moves the selected mode to hard (2).
                if (GenericVariables.mediumCurrentLevel > GenericVariables.levelsCount)
                {
                    GenericVariables.mediumCurrentLevel = GenericVariables.levelsCount;
                    GenericVariables.currentSelectedMode = 2;
                }
            }
            else if (GenericVariables.currentSelectedMode == 2)
            {
                if (GenericVariables.userLevelChoice < GenericVariables.hardModeCurrentLevel)
                {
                    earn = loss;

                }
                else
                {
                    if (GenericVariables.levelDone)
                    {

                        GenericVariables.hardModeCurrentLevel++;
                        earn = win;
                        GenericVariables.currentSelectedLevelNo++;

                    }
                    else
                    {
                        earn = loss;
                    }
                }

                // Hard mode clamps to levelsCount and leaves the selected mode at 2.
                if (GenericVariables.hardModeCurrentLevel > GenericVariables.levelsCount)
                {
                    GenericVariables.hardModeCurrentLevel = GenericVariables.levelsCount;
                    GenericVariables.currentSelectedMode = 2;
                }
            }
        }
         //If KO Mode
        else
        {
            if (GenericVariables.levelDone)
            {
                // KO wins pay a flat 30 coins, whichever KO level was played.
                earn = 30;
            }
            else {
                earn = loss;
            }
        }

        // The amount shown equals the amount added. saveDataToPrefs then persists the new coin
        // total together with any progress change made above.
        GenericSingletonClass<UIManager>.Instance.GameOverMenu.UI_Gameobject.GetComponent<GameOverManager>().Score.text = "X " + earn;
        GenericVariables.totalCoins += earn;
        GenericVariables.saveDataToPrefs();
    }


    /// <summary>
    /// Counts the shown score from 0 up to scores, waiting 1/scores seconds per step. For example,
    /// scores 20 gives 21 steps of 0.05 s, and scores 0 shows X 0 once without waiting. It then
    /// adds scores to totalCoins but does not save.
    /// </summary>
    IEnumerator scoreDisplay(int scores)
    {
        for (int i = 0; i <= scores; i++)
        {
            GenericSingletonClass<UIManager>.Instance.GameOverMenu.UI_Gameobject.GetComponent<GameOverManager>().Score.text = "X " + i;
            yield return new WaitForSeconds(scores > 0 ? 1f / scores : 0f);
        }

        GenericSingletonClass<UIManager>.Instance.GameOverMenu.UI_Gameobject.GetComponent<GameOverManager>().Score.text = "X " + scores;
        GenericVariables.totalCoins += scores;
    }

    #endregion
}

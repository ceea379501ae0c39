/*
 * Holds the game's shared static state: sound, coins, player data strings, mode locks, per-mode
 * level progress and the current fight's selections. Menu and level code read and write these
 * fields directly. saveDataToPrefs writes each persisted field to PlayerPrefs under a key matching
 * its name, and loadDataFromPrefs reads them back, so both must list the same keys. Bools are
 * stored as 0/1 ints. combatVariety, currentSelectedMode, userLevelChoice, currentSelectedEnemy
 * and levelDone are not saved and return to their initializers on each launch.
 */
using UnityEngine;
using System;

public class GenericVariables
{
	public static bool isSoundOn=true;
	/// <summary>
	/// Coins are a float starting at 50 and saved with SetFloat; rewards from GameLevelsManager are
	/// added as whole numbers.
	/// </summary>
	public static float totalCoins=50;

    //The current selected combat count variable initially 0
    public static int combatVariety;
	public static bool isfirstTime = true;
    public static string playerData1, playerData2, playerData3, playerData4, playerData5, playerData6, playerData7, playerData8, playerData9, playerData10, playerData11, playerData12;

    public static int currentSelectedPlayerIndex;

    //Mode UI
    public static bool easyModeLocked;

	public static bool mediumModeLocked=true;
	public static bool hardModeLocked=true;
	public static bool hellModeLocked=true;
    /// <summary>
    /// 0 is easy, 1 medium, 2 hard and 3 hell, as branched on by GameLevelsManager and
    /// LevelWavesSystemDetails; this value is not persisted.
    /// </summary>
    public static int currentSelectedMode;


	/// <summary>
	/// Highest unlocked level per mode, starting at 1 and capped at levelsCount when a win would
	/// pass it.
	/// </summary>
	public static int easyModeCurrentLevel=1;
	public static int mediumCurrentLevel=1;
	public static int hardModeCurrentLevel=1;
	public static int hellModeCurrentLevel=1;

	public static int currentSelectedLevelNo;
    /// <summary>
    /// The level being played; GameLevelsManager compares it with the mode's current level to tell
    /// a replay from a new level.
    /// </summary>
    public static int userLevelChoice = 1; //single level
	public static int userLevelChoiceCount = 1; //all level counts


    /// <summary>
    /// Caps each mode's current level; winning level 15 in easy or medium moves the selected mode
    /// on.
    /// </summary>
    public const int levelsCount = 15;
    public const int playersCount = 12;

    //For Enemy In game
    public static int currentSelectedEnemy;

    //End
    public static bool levelDone;

	/// <summary>
	/// Writes every persisted field; callers invoke it after coin or progress changes.
	/// </summary>
	public static void saveDataToPrefs(){
        PlayerPrefs.SetString("playerData1", playerData1);
        PlayerPrefs.SetString("playerData2", playerData2);
        PlayerPrefs.SetString("playerData3", playerData3);
        PlayerPrefs.SetString("playerData4", playerData4);
        PlayerPrefs.SetString("playerData5", playerData5);
        PlayerPrefs.SetString("playerData6", playerData6);
        PlayerPrefs.SetString("playerData7", playerData7);
        PlayerPrefs.SetString("playerData8", playerData8);
        PlayerPrefs.SetString("playerData9", playerData9);
        PlayerPrefs.SetString("playerData10", playerData10);
        PlayerPrefs.SetString("playerData11", playerData11);
        PlayerPrefs.SetString("playerData12", playerData12);
		PlayerPrefs.SetInt("isfirstTime", Convert.ToInt32(isfirstTime));
        PlayerPrefs.SetInt("currentSelectedPlayerIndex", currentSelectedPlayerIndex);

		PlayerPrefs.SetInt ("easyModeLocked", Convert.ToInt32(easyModeLocked));
		PlayerPrefs.SetInt ("mediumModeLocked", Convert.ToInt32(mediumModeLocked));
		PlayerPrefs.SetInt ("hardModeLocked", Convert.ToInt32(hardModeLocked));
		PlayerPrefs.SetInt ("hellModeLocked", Convert.ToInt32(hellModeLocked));



		PlayerPrefs.SetInt ("easyModeCurrentLevel",easyModeCurrentLevel);
		PlayerPrefs.SetInt ("mediumCurrentLevel",mediumCurrentLevel);
		PlayerPrefs.SetInt ("hardModeCurrentLevel",hardModeCurrentLevel);
		PlayerPrefs.SetInt ("hellModeCurrentLevel",hellModeCurrentLevel);

		PlayerPrefs.SetInt("currentSelectedLevelNo", currentSelectedLevelNo);
		currentSelectedLevelNo = PlayerPrefs.GetInt("currentSelectedLevelNo", currentSelectedLevelNo);
		PlayerPrefs.SetInt("isSoundOn", Convert.ToInt32(isSoundOn));
		PlayerPrefs.SetFloat("totalCoins", totalCoins);
    }

	/// <summary>
	/// Each read falls back to the field's current value. On a first run with no saved keys, the
	/// static initializers (50 coins, level 1, locked modes) stay in place.
	/// </summary>
	public static void loadDataFromPrefs(){
        playerData1 = PlayerPrefs.GetString("playerData1", playerData1);
        playerData2 = PlayerPrefs.GetString("playerData2", playerData2);
        playerData3 = PlayerPrefs.GetString("playerData3", playerData3);
        playerData4 = PlayerPrefs.GetString("playerData4", playerData4);
        playerData5 = PlayerPrefs.GetString("playerData5", playerData5);
        playerData6 = PlayerPrefs.GetString("playerData6", playerData6);
        playerData7 = PlayerPrefs.GetString("playerData7", playerData7);
        playerData8 = PlayerPrefs.GetString("playerData8", playerData8);
        playerData9 = PlayerPrefs.GetString("playerData9", playerData9);
        playerData10 = PlayerPrefs.GetString("playerData10", playerData10);
        playerData11 = PlayerPrefs.GetString("playerData11", playerData11);
        playerData12 = PlayerPrefs.GetString("playerData12", playerData12);
		isfirstTime = Convert.ToBoolean(PlayerPrefs.GetInt("isfirstTime", Convert.ToInt32(isfirstTime)));

        currentSelectedPlayerIndex = PlayerPrefs.GetInt("currentSelectedPlayerIndex", currentSelectedPlayerIndex);

		easyModeLocked = Convert.ToBoolean(PlayerPrefs.GetInt("easyModeLocked", Convert.ToInt32(easyModeLocked)));
		mediumModeLocked = Convert.ToBoolean(PlayerPrefs.GetInt("mediumModeLocked", Convert.ToInt32(mediumModeLocked)));
		hardModeLocked = Convert.ToBoolean(PlayerPrefs.GetInt("hardModeLocked", Convert.ToInt32(hardModeLocked)));
		hellModeLocked = Convert.ToBoolean(PlayerPrefs.GetInt("hellModeLocked", Convert.ToInt32(hellModeLocked)));

		easyModeCurrentLevel = PlayerPrefs.GetInt("easyModeCurrentLevel", easyModeCurrentLevel);
		mediumCurrentLevel = PlayerPrefs.GetInt("mediumCurrentLevel", mediumCurrentLevel);
		hardModeCurrentLevel = PlayerPrefs.GetInt("hardModeCurrentLevel", hardModeCurrentLevel);
		hellModeCurrentLevel = PlayerPrefs.GetInt("hellModeCurrentLevel", hellModeCurrentLevel);

		currentSelectedLevelNo = PlayerPrefs.GetInt("currentSelectedLevelNo", currentSelectedLevelNo);
		isSoundOn = Convert.ToBoolean(PlayerPrefs.GetInt("isSoundOn", Convert.ToInt32(isSoundOn)));
		totalCoins = PlayerPrefs.GetFloat("totalCoins", totalCoins);


    }
}

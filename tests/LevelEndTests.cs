/*
 * Plays fights to the end with the win and lose steps and checks the game-over screen, the coins
 * paid, what is saved and where each end-screen button leads. A new level pays 20, a replay or a
 * loss pays 5 and a knock-out win pays 30, and the tests track how the saved easy level, KONumber
 * and the selected mode change. Static fields such as KONumber are set directly before a fight to
 * reach a given state.
 */
using Xunit;

public class LevelEndTests : Play {

	[Fact]
	public void WinningANewLevelPaysTwentySavesAndOffersTheNextLevel () {
		Start ();
		Fight (1);
		string won = Act ("win");
		// A total of 70 after a 20 payout means a fresh save starts with 50 coins.
		Assert.Contains ("== gym | coins 70", won);
		Assert.Contains ("GameOverMenu\n  Panel\n    Title \"Level Suceeded\"\n    Score \"X 20\"\n    Next\n      Label \"NEXT\"\n    ProgressFill 4%\n    RatePrompt", won);
		// A win shows Next and the rate prompt instead of the Buttons block that a loss gets.
		Assert.DoesNotContain ("Buttons", won);
		Assert.Equal ("totalCoins=70", Saved ("totalCoins"));
		// Winning the highest level reached moves the saved easy level from 1 to 2.
		Assert.Equal ("easyModeCurrentLevel=2", Saved ("easyModeCurrentLevel"));

		Assert.Contains ("Opening https://play.google.com/store/apps/details?id=", Act ("GameOverManager.onClickRateUs"));
		// Ignoring the rate prompt brings the game-over ad within half a second.
		Assert.Contains ("Ads: OnGameOver", Act ("GameOverManager.RateIgnore", "wait 0.5"));
		Assert.Contains ("Ads: OnRewarded", Act ("GameOverManager.onClickRewardVideo"));
		// Next goes back to the main menu with the level grid open and the new level 2 selected.
		string next = Act ("GameOverManager.onclickNextLevel");
		Assert.StartsWith ("== MainMenu", Last (next));
		Assert.True (Showing (next, "LevelSelectionMenu"));
		Assert.Contains ("Level 2 [selected]", next);
	}

	[Fact]
	public void ALossPaysFiveWithoutANextButtonAndTheOtherButtonsLeave () {
		Start ("easyModeCurrentLevel=3");
		// A streak of 4 is set so the loss can be seen to reset it to 1; fighting level 2, below
		// the saved 3, leaves the saved level at 3.
		LevelSelectionMenuManager.KONumber = 4;
		Fight (2);
		string lost = Act ("lose");
		Assert.Contains ("Title \"Level Failed\"\n    Score \"X 5\"\n    ProgressFill 8%\n    Buttons", lost);
		Assert.DoesNotContain ("Next", lost);
		Assert.Equal (1, LevelSelectionMenuManager.KONumber);
		Assert.Equal (3, GenericVariables.easyModeCurrentLevel);
		Assert.Contains ("Ads: OnGameOver", Act ("wait 2"));

		// Replay reloads the gym with the HUD; after each further loss the other two buttons
		// return to the main menu with either the fighter menu or the main menu showing.
		string replay = Act ("GameOverManager.onclickReplay");
		Assert.StartsWith ("== gym", Last (replay));
		Assert.False (Showing (replay, "GameOverMenu"));
		Assert.True (Showing (replay, "HUD"));
		string shop = Act ("lose", "GameOverManager.onClickPlayerSelection");
		Assert.StartsWith ("== MainMenu", Last (shop));
		Assert.True (Showing (shop, "PlayerSelectionMenu"));
		Assert.False (Showing (shop, "HUD"));
		Fight (2);
		string menu = Act ("lose", "GameOverManager.onClickMainMenu");
		Assert.StartsWith ("== MainMenu", Last (menu));
		Assert.True (Showing (menu, "MainMenu"));
	}

	[Fact]
	public void AReplayedLevelPaysFiveAndKeepsTheProgress () {
		Start ("easyModeCurrentLevel=3");
		Fight (1);
		// Winning level 1, below the saved level 3, pays only 5 and keeps the saved level, while
		// KONumber ends at 2.
		Assert.Contains ("Score \"X 5\"\n    Next", Act ("win"));
		Assert.Equal (3, GenericVariables.easyModeCurrentLevel);
		Assert.Equal (2, LevelSelectionMenuManager.KONumber);
	}

	[Fact]
	public void TheKnockOutLadderPaysThirtyOrFiveAndItsStreakStopsAtSix () {
		Start ();
		// With KONumber at 6, stage 6 is played; a win pays 30, leaves KONumber at 6 and the easy
		// level untouched, and Next returns to the knock-out ladder.
		LevelSelectionMenuManager.KONumber = 6;
		Act ("MainMenuManager.onClickKO", "LevelSelectionMenuManager.OnClickLevelBTN_KO 6", "VsMenuManager.onClickMPlayGame", "wait 2");
		string won = Act ("win");
		Assert.Contains ("Score \"X 30\"\n    Next\n      Label \"NEXT\"\n    ProgressFill 25%\n    KO [knock out]", won);
		Assert.Equal (6, LevelSelectionMenuManager.KONumber);
		Assert.Equal (1, GenericVariables.easyModeCurrentLevel);
		Assert.True (Showing (Act ("GameOverManager.onclickNextLevel"), "KO"));

		// Losing the same stage pays 5 and drops KONumber to 1; the total of 85 is the starting 50
		// plus 30 plus 5.
		Act ("LevelSelectionMenuManager.OnClickLevelBTN_KO 6", "VsMenuManager.onClickMPlayGame", "wait 2");
		Assert.Contains ("Score \"X 5\"", Act ("lose"));
		Assert.Equal (1, LevelSelectionMenuManager.KONumber);
		Assert.Equal (85, GenericVariables.totalCoins);
	}

	[Fact]
	public void ClearingEasyFifteenKeepsFifteenAndMovesToMedium () {
		Start ("easyModeCurrentLevel=15");
		Fight (15);
		// Easy 15 is the last easy level: the saved level stays 15 and the selected mode becomes
		// medium (1).
		Assert.Contains ("Score \"X 20\"", Act ("win"));
		Assert.Equal (15, GenericVariables.easyModeCurrentLevel);
		Assert.Equal (1, GenericVariables.currentSelectedMode);
	}

	[Fact]
	public void ClearingMediumFifteenPaysTwentyAndTheNextGridIsHard () {
		Start ("easyModeCurrentLevel=15", "mediumCurrentLevel=15");
		// Medium is picked before the fight; winning its level 15 moves the mode to hard (2),
		// whose grid labels its first slot 31.
		Act ("MainMenuManager.onClickPlay", "ModeMenuManager.OnClickModeClick 1");
		Fight (15);
		Assert.Contains ("Score \"X 20\"", Act ("win"));
		Assert.Equal (2, GenericVariables.currentSelectedMode);
		Assert.Contains ("Level 1 [selected]\n    Label \"31\"", Act ("GameOverManager.onclickNextLevel"));
	}
}

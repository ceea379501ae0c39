/*
 * Checks the small menu and arena helper calls: closing the popup, loading the GamePlay scene, the
 * unlock prompt whose text clears after a few seconds, and the player's start spot after an arena
 * reload.
 */
using Xunit;

public class HelperTests : Play {

	[Fact]
	public void TheMenuHelpersLoadGamePlayCloseThePopupAndClearTheMessage () {
		Start ();
		Assert.DoesNotContain ("Popup", Last (Act ("PopupManager.onClickDestroy")));
		string gamePlay = Act ("MenusManager.OnClick_GamePlay");
		Assert.StartsWith ("== GamePlay", Last (gamePlay));
		Assert.True (Showing (gamePlay, "MainMenu"));

		string dialog = Act ("MainMenuManager.onClickPlayerSelectionMenu", "PlayerSelectionMenuManager.onClickPlayerBTNs 2", "PlayerSelectionMenuManager.onClickBuyBTN");
		Assert.Contains ("Message \"Unlock this fighter?\"", dialog);
		// Four seconds after the buy press the message text is empty again.
		Assert.Contains ("Message \"\"", Act ("wait 4"));
	}

	[Fact]
	public void TheArenaHelpersPlaceThePlayerAndLoadARandomArena () {
		Start ();
		Assert.Contains ("Player IDLE at (-2, 0, 0)", Fight (1));
		string arena = Last (Act ("GamePlayPlayerSelection.onTempPauseClick"));
		// The pause action reloads one of four arenas at random, so the scene name is matched by
		// pattern rather than fixed.
		Assert.Matches ("^== (gym|dustystreet|backStage|outside) ", arena);
		Assert.Contains ("Player IDLE at (-2, 0, 0)", arena);
	}
}

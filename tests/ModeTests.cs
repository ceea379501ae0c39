/*
 * Checks which difficulty modes the mode menu unlocks from saved progress: medium after easy level
 * 15, hard after medium level 15 and hell never, with the highest open mode highlighted. Choosing
 * a mode sets currentSelectedMode, and pressing play loads the gym behind the loading screen.
 */
using Xunit;

public class ModeTests : Play {

	[Fact]
	public void MediumOpensAfterEasyFifteenAndPlayLoadsTheGym () {
		Start ("easyModeCurrentLevel=15");
		string modes = Act ("MainMenuManager.onClickPlay", "wait 1");
		Assert.DoesNotContain ("Medium Lock", Last (modes));
		Assert.Contains ("Medium Highlight", Last (modes));
		Assert.Contains ("Hard Lock [lock]", Last (modes));

		Act ("ModeMenuManager.OnClickModeClick 1");
		Assert.Equal (1, GenericVariables.currentSelectedMode);
		string play = Act ("ModeMenuManager.onClickMode");
		Assert.StartsWith ("== gym", Last (play));
		Assert.True (Showing (play, "LoadingScreen"));
	}

	[Fact]
	public void HardOpensAfterMediumFifteenAndNothingOpensHell () {
		Start ("easyModeCurrentLevel=15", "mediumCurrentLevel=15");
		string modes = Act ("MainMenuManager.onClickPlay", "wait 1");
		Assert.DoesNotContain ("Hard Lock", Last (modes));
		Assert.Contains ("Hard Highlight", Last (modes));
		Assert.Contains ("Hell Lock [lock]", Last (modes));
	}

	[Fact]
	public void NothingOpensBeforeLevelFifteen () {
		// Easy level 14 is one short, so medium stays locked and easy keeps the highlight.
		Start ("easyModeCurrentLevel=14");
		string modes = Act ("MainMenuManager.onClickPlay", "wait 1");
		Assert.Contains ("Medium Lock [lock]", Last (modes));
		Assert.Contains ("Easy Highlight", Last (modes));
		Assert.True (GenericVariables.mediumModeLocked);
	}
}

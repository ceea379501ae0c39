/*
 * Starts from saved values and checks that each comes back: coins and muted sound on the main
 * menu, index 2 showing Japan, the level, and playerData3 unlocking index 2 but not index 3.
 */
using Xunit;

public class StartTests : Play {

	[Fact]
	public void SavedProgressComesBackOnANewStart () {
		string screen = Start ("totalCoins=340", "isSoundOn=0", "currentSelectedPlayerIndex=2", "easyModeCurrentLevel=4", "playerData3=unlocked");
		Assert.Contains ("Region \"Japan\"", screen);
		Assert.Contains ("== MainMenu | coins 340 | music muted", Act ("wait 1"));
		Assert.Contains ("Sound [sound off]", Last (Act ("wait 1")));
		Assert.Equal (4, GenericVariables.easyModeCurrentLevel);
		Assert.False (UIManager.Instance.playerInfoList [2].locked);
		Assert.True (UIManager.Instance.playerInfoList [3].locked);
	}
}

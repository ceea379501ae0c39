/*
 * Opens the main menu with a saved fighter index, an unlocked fighter and a coin total, then
 * presses each button in turn: the sound toggle and its save, the outside links, the ad calls, and
 * the menus that Play, KO and player selection open.
 */
using Xunit;

public class MainMenuTests : Play {

	[Fact]
	public void MainMenuShowsTheChosenFighterAndItsButtonsWork () {
		string screen = Start ("currentSelectedPlayerIndex=4", "playerData5=unlocked", "totalCoins=75");
		Assert.Contains ("    Eagle\n  Avatar [Eagle avatar]\n  Region \"England\"\n  Stars \"5\"", screen);
		Assert.Contains ("Coins \"75\"", screen);
		Assert.Contains ("Ads: OnBecomeActive", screen);
		Assert.Contains ("Ads: banner shown", screen);

		// The first press mutes the music and saves isSoundOn=0; the second press turns the sound
		// back on.
		string sound = Act ("wait 1", "MainMenuManager.onClickSoundBtn");
		Assert.Contains ("| music muted", Last (sound));
		Assert.Contains ("Sound [sound off]", Last (sound));
		Assert.Equal ("isSoundOn=0", Saved ("isSoundOn"));
		sound = Act ("MainMenuManager.onClickSoundBtn");
		Assert.DoesNotContain ("| music muted", Last (sound));
		Assert.Contains ("Sound [sound on]", Last (sound));

		Assert.Contains ("Opening https://play.google.com/store/apps/details?id=" + AdConstants.packageName, Act ("MainMenuManager.onClickRateUs"));
		Assert.Contains ("Opening https://www.youtube.com/", Act ("MainMenuManager.onClickYoutube"));
		Assert.Contains ("Ads: OnMoreGames", Act ("MainMenuManager.onClickMoreGames"));
		Assert.Contains ("Ads: OnRewarded", Act ("MainMenuManager.onClickRewardCoins"));

		string play = Act ("MainMenuManager.onClickPlay");
		Assert.True (Showing (play, "ModesSelectionMenu"));
		Assert.False (Showing (play, "MainMenu"));
		// Returning to the main menu with ShowMenu does not raise the active-menu ad again; after
		// ShowMenuAfterCombats, player selection opens and the KO menu closes.
		string ko = Act ("UIManager.ShowMenu MainMenu", "MainMenuManager.onClickKO");
		Assert.True (Showing (ko, "KO"));
		Assert.DoesNotContain ("OnBecomeActive", ko);
		string selection = Act ("UIManager.ShowMenuAfterCombats MainMenu", "MainMenuManager.onClickPlayerSelectionMenu");
		Assert.True (Showing (selection, "PlayerSelectionMenu"));
		Assert.False (Showing (selection, "KO"));
	}
}

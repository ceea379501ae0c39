/*
 * Plays the fighter selection menu against saved values: buying a locked fighter, selecting an
 * unlocked one, refusing a purchase without enough coins, and keeping a purchase across a restart.
 * Button numbers start at 1, while the saved index and playerInfoList start at 0, so button 2 is
 * Bruiser, saved as playerData2 and index 1.
 */
using Xunit;

public class PlayerSelectionTests : Play {

	[Fact]
	public void BuyingALockedFighterPaysItsPriceSelectsItAndGoesBack () {
		Start ("totalCoins=250");
		string preview = Act ("MainMenuManager.onClickPlayerSelectionMenu", "PlayerSelectionMenuManager.onClickPlayerBTNs 2");
		Assert.Contains ("Avatar [Bruiser avatar]\n  Region \"Mexico\"\n  Stars \"2\"\n  Price \"X 100\"\n  Buy", preview);
		Assert.Contains ("Bruiser Lock [lock]", Last (preview));

		Assert.Contains ("ConfirmationDialog", Act ("PlayerSelectionMenuManager.onClickBuyBTN"));
		string bought = Act ("PlayerSelectionMenuManager.onClickUnLockPlayer");
		// 250 coins less the price of 100 leaves 150.
		Assert.Contains ("coins 150", bought);
		Assert.Contains ("Congrats! You Unlocked it", bought);
		Assert.DoesNotContain ("Bruiser Lock", bought);
		Assert.Equal ("playerData2=unlocked", Saved ("playerData2"));

		string back = Act ("wait 1.5");
		Assert.True (Showing (back, "MainMenu"));
		Assert.Contains ("Avatar [Bruiser avatar]", Last (back));
		Assert.Equal ("currentSelectedPlayerIndex=1", Saved ("currentSelectedPlayerIndex"));
	}

	[Fact]
	public void SelectingAnUnlockedFighterSavesIt () {
		Start ("playerData3=unlocked");
		string preview = Act ("MainMenuManager.onClickPlayerSelectionMenu", "PlayerSelectionMenuManager.onClickPlayerBTNs 3");
		Assert.Contains ("Select\n    Label \"SELECT\"", Last (preview));
		Assert.Contains ("Select\n    Label \"SELECTED\"", Act ("PlayerSelectionMenuManager.onClickSelectBTN"));
		Assert.Equal ("currentSelectedPlayerIndex=2", Saved ("currentSelectedPlayerIndex"));

		// Bruiser is still locked under these saved values, so previewing it and pressing select
		// after reopening the menu must leave the saved index at 2.
		Act ("PlayerSelectionMenuManager.onClickPlayerBTNs 2", "UIManager.ShowMenu MainMenu", "MainMenuManager.onClickPlayerSelectionMenu", "PlayerSelectionMenuManager.onClickSelectBTN");
		Assert.Equal ("currentSelectedPlayerIndex=2", Saved ("currentSelectedPlayerIndex"));
	}

	[Fact]
	public void WithoutEnoughCoinsNothingChanges () {
		Start ();
		string refused = Act ("MainMenuManager.onClickPlayerSelectionMenu", "PlayerSelectionMenuManager.onClickPlayerBTNs 2", "PlayerSelectionMenuManager.onClickBuyBTN", "PlayerSelectionMenuManager.onClickUnLockPlayer");
		Assert.Contains ("Message \"OOPS! Not Enough Coins\"", Last (refused));
		// A fresh save holds 50 coins, under the price of 100, so the balance and the lock stay
		// unchanged.
		Assert.Contains ("coins 50", Last (refused));
		Assert.Contains ("Bruiser Lock [lock]", Last (refused));
		Assert.True (UIManager.Instance.playerInfoList [1].locked);
	}

	[Fact]
	public void APurchaseIsPaidOnceAndStaysBoughtAfterARestart () {
		Start ("totalCoins=250");
		// The second unlock click must not charge again: 250 less one price of 100 is 150, not 50.
		Act ("MainMenuManager.onClickPlayerSelectionMenu", "PlayerSelectionMenuManager.onClickPlayerBTNs 2", "PlayerSelectionMenuManager.onClickBuyBTN", "PlayerSelectionMenuManager.onClickUnLockPlayer", "PlayerSelectionMenuManager.onClickUnLockPlayer");
		Assert.Equal (150, GenericVariables.totalCoins);

		// With no values given, the file the purchase wrote is kept, so the restart reloads both
		// the unlock and the coins.
		Start ();
		Assert.False (UIManager.Instance.playerInfoList [1].locked);
		Assert.DoesNotContain ("Bruiser Lock", Act ("MainMenuManager.onClickPlayerSelectionMenu"));
		Assert.Equal (150, GenericVariables.totalCoins);
	}
}

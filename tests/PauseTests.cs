/*
 * Drives a fight into the pause menu and checks that paused time freezes the enemy taunt and play
 * restarts it, and that the ad, replay and main-menu buttons each reach their screen.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PauseTests : Play {

	/// <summary>
	/// Reads the taunt text shown during the fight; the test takes a change in it as a sign that
	/// game time moved.
	/// </summary>
	static string taunt () {
		return GameObject.Find ("Enemy Taunt").GetComponent<Text> ().text;
	}

	[Fact]
	public void PausedTimeHoldsTimersUntilPlayAndThePauseButtonsWork () {
		Start ();
		Fight (1);
		string paused = Act ("UIManager.ShowMenuAfterCombats PauseMenu");
		Assert.Contains ("| paused", paused);
		Assert.Contains ("Ads: OnPause", paused);
		string held = taunt ();
		Act ("wait 3");
		Assert.Equal (held, taunt ());

		Assert.DoesNotContain ("| paused", Act ("PauseMenuManager.onPlay", "wait 1"));
		Assert.NotEqual (held, taunt ());

		Assert.Contains ("Ads: OnMoreGames", Act ("PauseMenuManager.onClickMoreGames"));
		Assert.Contains ("Ads: OnRewarded", Act ("PauseMenuManager.onClickRewardVideo"));
		PlayerDeadlyCombats player = Object.FindObjectOfType<PlayerDeadlyCombats> ();
		string replay = Last (Act ("UIManager.CloseMenu PauseMenu", "UIManager.ShowMenuAfterCombats PauseMenu", "PauseMenuManager.onclickReplay"));
		Assert.StartsWith ("== gym", replay);
		Assert.DoesNotContain ("| paused", replay);
		// The old fighter compares equal to null through Unity's equality for destroyed objects,
		// so replay rebuilt the scene.
		Assert.True (player == null);
		Assert.NotNull (Object.FindObjectOfType<PlayerDeadlyCombats> ());

		string menu = Act ("PauseMenuManager.onClickMainMenu");
		Assert.StartsWith ("== MainMenu", Last (menu));
		Assert.True (Showing (menu, "MainMenu"));
	}
}

/*
 * Checks the versus screen that a level button builds: both fighters with their stats, the loading
 * screen and arena that play leads to, and how the opponent index is chosen from the level.
 */
using Xunit;

public class VersusTests : Play {

	[Fact]
	public void TheVersusScreenShowsBothFightersAndPlayLoadsTheArena () {
		Start ();
		string versus = Act ("UIManager.ShowMenu LevelSelectionMenu", "LevelSelectionMenuManager.OnClickLevelBTN 1");
		Assert.Contains ("  Player\n    Atlas\n  Enemy\n    Bruiser\n  Avatar [Atlas avatar]\n  Region \"USA\"\n  Stars \"3\"\n  Player Name \"Atlas\"\n  Enemy Name \"Bruiser\"\n  Player Power \"3\"\n  Enemy Power \"2\"\n  Player Health \"8\"\n  Enemy Health \"7\"", versus);
		string play = Act ("VsMenuManager.onClickMPlayGame");
		Assert.StartsWith ("== gym", Last (play));
		Assert.True (Showing (play, "LoadingScreen"));
		Assert.Contains ("Player Avatar [Atlas avatar]\n  Enemy Avatar [Bruiser avatar]", Act ("wait 2"));
	}

	[Fact]
	public void TheOpponentIsTheLevelCountModuloTwelve () {
		// Level 13 modulo 12 gives enemy index 1, the same Bruiser that level 1 gives.
		Start ("easyModeCurrentLevel=13");
		Assert.Contains ("  Enemy\n    Bruiser\n", Act ("UIManager.ShowMenu LevelSelectionMenu", "LevelSelectionMenuManager.OnClickLevelBTN 13"));
		Assert.Equal (1, GenericVariables.currentSelectedEnemy);
	}

	[Fact]
	public void TheSpareStandsInWhenTheOpponentWouldBeTheSameFighter () {
		// With Bruiser, index 1, selected, level 1's opponent would be the player's own fighter,
		// so Shadow at index 12 is picked instead.
		Start ("currentSelectedPlayerIndex=1", "playerData2=unlocked");
		string versus = Act ("UIManager.ShowMenu LevelSelectionMenu", "LevelSelectionMenuManager.OnClickLevelBTN 1");
		Assert.Contains ("  Player\n    Bruiser\n  Enemy\n    Shadow\n", versus);
		Assert.Contains ("Enemy Name \"Shadow\"", versus);
		Assert.Contains ("Enemy Health \"10\"", versus);
		Assert.Equal (12, GenericVariables.currentSelectedEnemy);
	}
}

/*
 * Opens the level grid and the knock-out ladder and checks which slots are unlocked, selected or
 * locked, their labels and places, and what a click on a slot does. Slots below the saved level
 * are unlocked, the saved one is selected and later ones carry a lock, and clicking a locked slot
 * leaves the grid and the recorded choice as they were. After easy, each mode adds 15 to the slot
 * number: medium slot 1 is level 16 and the hard grid starts at 31.
 */
using Xunit;

public class LevelGridTests : Play {

	[Fact]
	public void TheGridOpensUpToTheModesProgressAndAnOpenSlotLeadsToTheVersusScreen () {
		Start ("easyModeCurrentLevel=3");
		string grid = Act ("UIManager.ShowMenu LevelSelectionMenu");
		// The arrow sits over the selected slot, level 3 at x = 200; slots lie 100 apart, five to
		// a row and rows 200 apart, so slot 15 lands at (400, -200).
		Assert.Contains ("Arrow [arrow] at (200, 20)", grid);
		Assert.Contains ("  Level 2 [unlocked] at (100, 0)\n    Label \"2\"\n  Level 3 [selected] at (200, 0)\n    Label \"3\"\n  Level 4 [locked] at (300, 0)\n    Lock [lock]\n    Label \"4\"", grid);

		string locked = Act ("LevelSelectionMenuManager.OnClickLevelBTN 4");
		Assert.True (Showing (locked, "LevelSelectionMenu"));
		// userLevelChoice keeps its starting 1 after the locked click.
		Assert.Equal (1, GenericVariables.userLevelChoice);

		// An unlocked slot opens the versus screen and records both the slot and its level number,
		// which are equal in easy.
		Assert.True (Showing (Act ("LevelSelectionMenuManager.OnClickLevelBTN 2"), "VersusSelectionMenu"));
		Assert.Equal (2, GenericVariables.userLevelChoice);
		Assert.Equal (2, GenericVariables.userLevelChoiceCount);
	}

	[Fact]
	public void MediumAndHellLabelAndNumberTheirSlots () {
		Start ("mediumCurrentLevel=15");
		GenericVariables.currentSelectedMode = 1;
		string medium = Act ("UIManager.ShowMenu LevelSelectionMenu");
		Assert.Contains ("Level 1 [unlocked]\n    Label \"16\"", medium);
		Assert.Contains ("Level 15 [selected] at (400, -200)\n    Label \"30\"", medium);
		Assert.Equal (30, UIManager.Instance.LevelSelectionMenu.UI_Gameobject.GetComponent<LevelSelectionMenuManager> ().level [14].GetComponent<LevelStatusOnMenus> ().levelNo);
		Act ("LevelSelectionMenuManager.OnClickLevelBTN 15");
		Assert.Equal (15, GenericVariables.userLevelChoice);
		Assert.Equal (30, GenericVariables.userLevelChoiceCount);

		GenericVariables.currentSelectedMode = 3;
		string hell = Act ("UIManager.ShowMenu LevelSelectionMenu");
		// In hell the medium progress does not open slot 15, and its label reads 15 though its
		// levelNo is 60, which is 15 plus 45.
		Assert.Contains ("Level 15 [locked] at (400, -200)\n    Lock [lock]\n    Label \"15\"", hell);
		Assert.Equal (60, UIManager.Instance.LevelSelectionMenu.UI_Gameobject.GetComponent<LevelSelectionMenuManager> ().level [14].GetComponent<LevelStatusOnMenus> ().levelNo);
	}

	[Fact]
	public void TheKnockOutLadderOpensUpToKONumberAndAStageLeadsToTheVersusScreen () {
		Start ();
		string ladder = Act ("MainMenuManager.onClickKO");
		Assert.Contains ("  Stage 1 [selected]\n    Label \"1\"\n  Stage 2 [locked] at (100, 0)\n    Lock [lock]", ladder);
		// isKOStatic is set once the ladder is open.
		Assert.True (LevelSelectionMenuManager.isKOStatic);
		string versus = Act ("LevelSelectionMenuManager.OnClickLevelBTN_KO 1");
		Assert.True (Showing (versus, "VersusSelectionMenu"));
		Assert.False (Showing (versus, "KO"));
		Assert.Equal (1, GenericVariables.userLevelChoiceCount);
	}

	[Fact]
	public void KnockOutStagesUpToKONumberAreOpen () {
		Start ();
		LevelSelectionMenuManager.KONumber = 3;
		string ladder = Act ("MainMenuManager.onClickKO");
		Assert.Contains ("Stage 2 [unlocked] at (100, 0)\n    Label \"2\"\n  Stage 3 [selected] at (200, 0)\n    Label \"3\"\n  Stage 4 [locked]", ladder);
		// Stage 4 lies past KONumber 3, so clicking it keeps the ladder up and leaves KONumber
		// unchanged.
		Assert.True (Showing (Act ("LevelSelectionMenuManager.OnClickLevelBTN_KO 4"), "KO"));
		Assert.Equal (3, LevelSelectionMenuManager.KONumber);
	}
}

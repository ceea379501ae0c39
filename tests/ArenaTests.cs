/*
 * Drives whole fights and checks the enemy waves, the opening sequence of loading bar, HUD and
 * taunts, the deadly-combo buttons and the boss-ring setup. Each test calls Start, sometimes with
 * saved key=value settings, then Fight or Act, and asserts both on the text they return and on
 * live scene objects. Waves and Player search the scene on every call, so they find nothing until
 * a fight has built the arena.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ArenaTests : Play {

	/// <summary>
	/// FindObjectOfType returns null while no such object is loaded, so call this only after Fight.
	/// </summary>
	static EnemyWaveSystem Waves () {
		return Object.FindObjectOfType<EnemyWaveSystem> ();
	}

	static PlayerDeadlyCombats Player () {
		return Object.FindObjectOfType<PlayerDeadlyCombats> ();
	}

	[Fact]
	public void TheBossGoesIntoTheLastWaveAndTheArmyIntoTheFirstThree () {
		Start ();
		string arena = Fight (1);
		// Three waves are listed, 0 to 2: the first two hold three army clones each, with the
		// first one marked "(in)", and the boss leads wave 2 with one army clone, so a level-1
		// arena holds eight enemies.
		Assert.Contains ("Wave 0: Bruiser Army(Clone) (in), Bruiser Army(Clone), Bruiser Army(Clone)\nWave 1: Bruiser Army(Clone), Bruiser Army(Clone), Bruiser Army(Clone)\nWave 2: Bruiser Boss(Clone) boss, Bruiser Army(Clone)", arena);
		// The boss waits inactive at x = 30 until its wave is reached.
		GameObject boss = Waves ().EnemyWaves [2].EnemyList [0];
		Assert.Equal (30, boss.transform.position.x);
		Assert.False (boss.activeSelf);
	}

	[Fact]
	public void AboveLevelTenOnlyTheBossComes () {
		// A saved level of 11 makes Fight(11) playable; from there the first two waves are empty
		// and wave 2 holds only the boss.
		Start ("easyModeCurrentLevel=11");
		Fight (11);
		Assert.Empty (Waves ().EnemyWaves [0].EnemyList);
		Assert.Empty (Waves ().EnemyWaves [1].EnemyList);
		Assert.True (Waves ().EnemyWaves [2].EnemyList.Single ().GetComponent<HumanTag> ().isBoss);
	}

	[Fact]
	public void TheMatchStartsWithTheLoadingBarsThenTheHudAndTheTauntBanner () {
		Start ();
		// Opens the level grid, picks level 1 and presses play on the versus screen; the waits
		// below count from this point.
		Act ("UIManager.ShowMenu LevelSelectionMenu", "LevelSelectionMenuManager.OnClickLevelBTN 1", "VsMenuManager.onClickMPlayGame");
		// At 0.6 seconds the loading bar reads 20% and the versus screen is still up.
		string loading = Act ("wait 0.6");
		Assert.Contains ("LoadingScreen\n  LoadingFill 20%", loading);
		Assert.True (Showing (loading, "VersusSelectionMenu"));

		// One more second removes the loading and versus screens and shows both health bars full
		// at 1 with the opponent prompt, but no touch controls yet.
		string hud = Act ("wait 1");
		Assert.False (Showing (hud, "LoadingScreen"));
		Assert.False (Showing (hud, "VersusSelectionMenu"));
		Assert.Contains ("HUD\n  Player Health 1\n  Enemy Health 1", hud);
		Assert.Contains ("UserEnemyMessages\n    Line \"Face your opponent!\"\n    Opponent [Bruiser avatar]", hud);
		Assert.False (Showing (hud, "TouchScreenControls"));
		string taunts = Act ("wait 3");
		Assert.Contains ("Enemy Taunt \"Aye Listen", taunts);
		Assert.Contains ("Player Taunt \"Hey Man,", taunts);

		// Clicking the screen message starts the fight: the fight sound plays, the controls
		// appear, the prompt leaves and the first army enemy wakes.
		string fight = Act ("ScreenMessages.click");
		Assert.Contains ("Sound: fight", fight);
		Assert.True (Showing (fight, "TouchScreenControls"));
		Assert.DoesNotContain ("UserEnemyMessages", fight);
		Assert.Contains ("Wave 0: Bruiser Army(Clone) (in) awake,", fight);
	}

	[Fact]
	public void InTheSecondFightOfARunEachTauntTypesOneLine () {
		Start ();
		Fight (1);
		// Finishes the first fight: dismiss the prompt, win, go to the next level and wait two
		// seconds before fighting level 2.
		Act ("ScreenMessages.click", "win", "GameOverManager.onclickNextLevel", "wait 2");
		Fight (2);
		string taunts = Last (Act ("wait 3"));
		string[] lines = ScreenMessages.enemyDialogs1.Concat (ScreenMessages.playerDialogs1).ToArray ();
		foreach (string who in new[] { "Enemy", "Player" }) {
			string typed = Regex.Match (taunts, who + " Taunt \"(.+)\"").Groups [1].Value;
			// Regex.Match gives an empty group when no taunt is found, and every line starts with
			// an empty string, so typed != "" stops a missing taunt from passing; a partly typed
			// taunt passes as a prefix of a line from either list.
			Assert.Contains (lines, l => typed != "" && l.StartsWith (typed));
		}
	}

	[Fact]
	public void ADeadlyComboRunsOnANearEnemyThenTheBarRecharges () {
		Start ();
		Fight (1);
		Act ("ScreenMessages.click");
		// The first army enemy of wave 0 is the one near the player when the combo button is
		// pressed.
		GameObject target = Waves ().EnemyWaves [0].EnemyList [0];
		// Button 1 starts the first deadly combo: the controls hide, its button turns off, the
		// player locks onto that enemy and stands up, and the enemy's AI stops.
		string combo = Act ("UIButton.Click 1");
		Assert.False (Showing (combo, "TouchScreenControls"));
		Assert.False (UIManager.Instance.DeadCombat1Btn.GetComponent<Button> ().interactable);
		Assert.Same (target, Player ().tempTarget);
		Assert.False (target.GetComponent<EnemyAI> ().enableAI);
		Assert.Contains ("Player STANDUP", combo);

		// Three seconds later the combo is over: a combat variety from 0 to 7 is reported with
		// DeadCombo0=0, the player is idle near x = 4.4 and the combo bar is empty.
		string done = Act ("wait 3");
		Assert.InRange (GenericVariables.combatVariety, 0, 7);
		Assert.Contains ("Player IDLE at (4.4", done);
		Assert.Contains ("DeadCombo0=0 CombatVariety=" + GenericVariables.combatVariety, done);
		Assert.Contains ("ComboFill 0%", done);

		// Two more seconds bring back the controls and the enemy's AI while the bar is still
		// refilling; it reaches 100% within the next 30 seconds, and the combo buttons are usable
		// again.
		string back = Act ("wait 2");
		Assert.True (Showing (back, "TouchScreenControls"));
		Assert.True (target.GetComponent<EnemyAI> ().enableAI);
		Assert.DoesNotContain ("ComboFill 100%", back);
		Assert.Contains ("ComboFill 100%", Act ("wait 30"));
		Assert.True (UIManager.Instance.DeadCombat3Btn.GetComponent<Button> ().interactable);
	}

	[Fact]
	public void WithNoEnemyNearTheControlsComeBack () {
		Start ();
		Fight (1);
		Act ("ScreenMessages.click");
		// Moving the target to x = 20 leaves no enemy near, so button 2 does nothing: the controls
		// stay, the button stays usable, the player keeps its start spot and no target is set.
		Waves ().EnemyWaves [0].EnemyList [0].transform.position = new Vector3 (20, 0, 0);
		string none = Act ("UIButton.Click 2");
		Assert.True (Showing (none, "TouchScreenControls"));
		Assert.True (UIManager.Instance.DeadCombat2Btn.GetComponent<Button> ().interactable);
		Assert.Contains ("Player IDLE at (-2, 0, 0)", none);
		Assert.Null (Player ().tempTarget);
	}

	[Fact]
	public void TheBossWaveBringsTheRingSetup () {
		Start ();
		Fight (1);
		// Starting two new waves after the first goes straight to wave 2, which brings the boss
		// in.
		string boss = Act ("ScreenMessages.click", "EnemyWaveSystem.StartNewWave", "EnemyWaveSystem.StartNewWave");
		Assert.Contains ("Wave 2: Bruiser Boss(Clone) (in) boss", boss);
		// Two seconds later the player runs to the ring and is marked as in it with the Ring
		// object as target, and the entry wall becomes a trigger, which Unity lets objects pass
		// through.
		string ring = Act ("wait 2");
		Assert.Contains ("Player RUNTORING", ring);
		Assert.True (Player ().inRing);
		Assert.Equal ("Ring", Player ().ringTarget.name);
		Assert.True (GameObject.FindGameObjectWithTag ("EnterRingWall").GetComponent<BoxCollider> ().isTrigger);
	}
}

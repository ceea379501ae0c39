/*
 * Drives the game from text commands with no screen. Start points PlayerPrefs at a file, registers
 * build as the scene-load callback and loads MainMenu. After that, each Act line waits, ends a
 * fight or presses a public method on a shown component, then runs the engine for some frames and
 * prints the screen. build creates a scene's objects when the engine reports a load: the main menu
 * makes the persistent managers and every UI screen once, and an arena scene makes the player, the
 * wave system and the spawn places. Roots are built inactive and switched on only after their
 * fields are wired, so Awake and OnEnable find them filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The engine's part: builds each scene's objects in code, as the scene files do, with blank
/// placeholder art, then takes the player's actions one a line and prints what the screen shows.
/// </summary>
public static class Host {

	/// <summary>
	/// The three tables are read in parallel by index, so entry i gives fighter i its name, region
	/// and star count, and all three must keep the same length; names also supplies the model,
	/// prefab and lock-image names.
	/// </summary>
	static readonly string[] names = { "Atlas", "Bruiser", "Cobra", "Diesel", "Eagle", "Fury", "Goliath", "Hammer", "Inferno", "Jaguar", "Kong", "Lynx", "Shadow" };
	static readonly string[] regions = { "USA", "Mexico", "Japan", "Canada", "England", "Brazil", "India", "Russia", "Australia", "Germany", "Samoa", "Egypt", "Unknown" };
	static readonly int[] stars = { 3, 2, 4, 3, 5, 2, 4, 3, 5, 4, 5, 3, 5 };

	public static void Main (string[] args) {
		// With no argument, saved values go to prefs.txt in the working directory.
		Start (args.Length > 0 ? args [0] : "prefs.txt");
		string line;
		// Each input line is one action; the loop ends when input ends and ReadLine returns null.
		while ((line = Console.ReadLine ()) != null) {
			Act (line);
		}
	}

	/// <summary>
	/// Loads the MainMenu scene with the saved values kept in prefsPath.
	/// </summary>
	public static void Start (string prefsPath) {
		// Must come before anything reads PlayerPrefs, since the first read loads the file and
		// keeps its values.
		Engine.PrefsPath = prefsPath;
		// Set before the load is requested: LoadLevel only marks the scene as pending, and build
		// receives its name at the end of the next frame.
		Engine.SceneLoaded = build;
		Application.LoadLevel ("MainMenu");
		// Two frames: the first ends by loading and building MainMenu, the second sends Start and
		// Update to the new objects, so the first printed screen is already set up.
		Engine.Run (2 * Engine.Step);
		show ();
	}

	/// <summary>
	/// One action: "Component.method [argument]", "wait SECONDS", "win" or "lose".
	/// </summary>
	public static void Act (string line) {
		// At most two parts: the first word is the command and the rest after the first space is
		// kept whole as the argument.
		string[] words = line.Trim ().Split (' ', 2, StringSplitOptions.RemoveEmptyEntries);
		// A blank line is neither echoed nor run, so no frames pass.
		if (words.Length == 0) {
			return;
		}
		// Default run after an action: two frames, 0.04 seconds of scaled time.
		float seconds = 2 * Engine.Step;
		Console.WriteLine ("> " + line.Trim ());
		// Only wait with a number changes the run time, parsed in invariant culture; wait 1 runs
		// 50 frames. A failed parse still sets seconds to 0, so wait x falls through to press,
		// which reports that nothing answers wait, and then one frame runs.
		if (words [0] == "wait" && words.Length == 2 && float.TryParse (words [1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds)) {
		} else if (words [0] == "win" || words [0] == "lose") {
			// A fight can be ended only while an arena's SubLevelManager is active; elsewhere win
			// and lose print a note and frames still run.
			if (Object.FindObjectOfType<SubLevelManager> () == null) {
				Console.WriteLine ("There is no fight to end here.");
			} else {
				// levelDone is set before the level-end handler is called: true for win, false for
				// lose.
				GenericVariables.levelDone = words [0] == "win";
				GameLevelsManager.Instance.onLevelEndGameStatus ();
			}
		} else {
			// Anything else is a button press; without a second word the argument is null, which
			// selects a method with no parameters.
			press (words [0], words.Length > 1 ? words [1] : null);
		}
		// Frames run and the screen prints after every action, even one that failed.
		Engine.Run (seconds);
		show ();
	}

	/// <summary>
	/// A button press: calls the public method on the shown object that holds the component.
	/// </summary>
	static void press (string action, string argument) {
		// A name without exactly one dot, such as wait or a.b.c, finds no target.
		string[] parts = action.Split ('.');
		// Takes the first component in creation order whose runtime type name matches and whose
		// object is active. Hidden screens are skipped, so LevelSelectionMenuManager answers from
		// whichever of the level grid and the KO ladder is shown.
		MonoBehaviour target = parts.Length != 2 ? null : Object.FindObjectsOfType (typeof(MonoBehaviour)).Cast<MonoBehaviour> ().FirstOrDefault (b => b.GetType ().Name == parts [0]);
		if (target == null) {
			Console.WriteLine ("Nothing shown answers " + action + ".");
			return;
		}
		// Only a Button on the target's own object can refuse the press, and it does so before any
		// method is looked up.
		Button button = target.GetComponent<Button> ();
		if (button != null && !button.interactable) {
			Console.WriteLine (target.name + " is disabled.");
			return;
		}
		// Picks the first public method, inherited ones included, with that name that takes no
		// parameter or, when an argument is given, exactly one.
		var method = target.GetType ().GetMethods ().FirstOrDefault (m => m.Name == parts [1] && m.GetParameters ().Length == (argument == null ? 0 : 1));
		if (method == null) {
			Console.WriteLine (parts [0] + " has no button " + parts [1] + (argument == null ? "" : " taking " + argument) + ".");
			return;
		}
		try {
			// The argument text is converted to the parameter's type in invariant culture, so
			// UIButton.Click 2 passes the int 2. Text that will not convert, or a type Convert
			// cannot reach such as an enum, throws here and is reported below.
			method.Invoke (target, argument == null ? null : new[] { Convert.ChangeType (argument, method.GetParameters () [0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) });
		} catch (Exception e) {
			// Reflection wraps an exception thrown by the called method in
			// TargetInvocationException, so its inner exception is reported; a conversion error
			// has no inner exception and is reported as it is.
			Exception cause = e.InnerException ?? e;
			Console.WriteLine (cause.GetType ().Name + ": " + cause.Message);
		}
	}

	static void show () {
		StringBuilder screen = new StringBuilder ();
		// The header holds the scene name and coins, plus flags for muted music and a stopped
		// clock. It relies on the Music object built at the first MainMenu load and kept across
		// loads.
		screen.AppendLine ("== " + Engine.Scene + " | coins " + GenericVariables.totalCoins + (GameObject.Find ("Music").GetComponent<AudioSource> ().mute ? " | music muted" : "") + (Time.timeScale == 0 ? " | paused" : ""));
		// Walks every screen under the UI root; describe drops hidden branches, so only shown
		// screens print.
		for (int i = 0; i < UIManager.Instance.transform.childCount; i++) {
			describe (UIManager.Instance.transform.GetChild (i), "", screen);
		}
		// Only arenas build a player. Its line gives the unit state, the world position and every
		// animator parameter set so far with its last value.
		PlayerDeadlyCombats player = Object.FindObjectOfType<PlayerDeadlyCombats> ();
		if (player != null) {
			UnitAnimator animator = player.GetComponentInChildren<UnitAnimator> ();
			screen.AppendLine ("Player " + player.GetComponent<UnitState> ().currentState + " at " + player.transform.position + string.Concat (animator.parameters.Select (p => " " + p.Key + "=" + p.Value)));
		}
		EnemyWaveSystem waves = Object.FindObjectOfType<EnemyWaveSystem> ();
		// The null test sits in the loop condition, so scenes without a wave system print no wave
		// lines.
		for (int i = 0; waves != null && i < waves.EnemyWaves.Length; i++) {
			// Each enemy is marked (in) when active, awake when its AI is on, and boss when tagged
			// as one; an empty wave prints nothing after its colon.
			screen.AppendLine ("Wave " + i + ": " + string.Join (", ", waves.EnemyWaves [i].EnemyList.Select (e => e.name + (e.activeSelf ? " (in)" : "") + (e.GetComponent<EnemyAI> ().enableAI ? " awake" : "") + (e.GetComponent<HumanTag> ().isBoss ? " boss" : ""))));
		}
		Console.Write (screen);
	}

	/// <summary>
	/// A line for each shown object: its text, image or fill, slider value, disabled button and place.
	/// </summary>
	static void describe (Transform t, string indent, StringBuilder screen) {
		Image image = t.GetComponent<Image> ();
		// An inactive object or a disabled image is left out together with all its children, so a
		// lock image switched off by the game disappears from the printout.
		if (!t.gameObject.activeSelf || (image != null && !image.enabled)) {
			return;
		}
		// The indent grows by two spaces per level of depth.
		string line = indent + t.name;
		if (t.GetComponent<Text> () != null) {
			line += " \"" + t.GetComponent<Text> ().text + "\"";
		}
		if (image != null) {
			// Objects whose names end in Fill show fillAmount as a whole percent: 0.125 gives 12%,
			// since Math.Round rounds halves to even. Other images show their art name in
			// brackets, or nothing when no sprite is set.
			line += t.name.EndsWith ("Fill") ? " " + Math.Round (image.fillAmount * 100) + "%" : image.sprite != null ? " [" + image.sprite.name + "]" : "";
		}
		if (t.GetComponent<Slider> () != null) {
			line += " " + t.GetComponent<Slider> ().value;
		}
		// Only a disabled button is marked; an enabled one prints like any other object.
		if (t.GetComponent<Button> () != null && !t.GetComponent<Button> ().interactable) {
			line += " (disabled)";
		}
		// The cast assumes every object under the UI root was made by make, which always gives a
		// RectTransform.
		Vector2 place = ((RectTransform)t).anchoredPosition;
		// A zero position is omitted; Level 7 (i = 6) of the grid prints at (100, -100).
		if (place.x != 0 || place.y != 0) {
			line += " at " + place;
		}
		screen.AppendLine (line);
		for (int i = 0; i < t.childCount; i++) {
			describe (t.GetChild (i), indent + "  ", screen);
		}
	}

	/// <summary>
	/// Called by the engine after each load with the scene's name; a scene that is neither MainMenu
	/// nor one of UIManager's four arena names gets no objects.
	/// </summary>
	static void build (string scene) {
		if (scene == "MainMenu") {
			buildMainMenu ();
		} else if (new[] { UIManager.Instance.gym, UIManager.Instance.dustystreet, UIManager.Instance.backStage, UIManager.Instance.outside }.Contains (scene)) {
			buildArena ();
		}
	}

	/// <summary>
	/// A root object, inactive until its parts are wired.
	/// </summary>
	static GameObject root (string name, params Type[] types) {
		// Deactivated before any component is added, so no Awake or OnEnable runs on unwired
		// components; the caller activates the root once its fields are set. Roots get a plain
		// Transform, not a RectTransform.
		GameObject go = new GameObject (name);
		go.SetActive (false);
		foreach (Type type in types) {
			go.AddComponent (type);
		}
		return go;
	}

	static GameObject make (string name, Transform parent, params Type[] types) {
		// Always a RectTransform, which describe's cast relies on.
		GameObject go = new GameObject (name, typeof(RectTransform));
		// Parented before components are added, so an inactive ancestor holds back their Awake
		// until it is activated.
		go.transform.parent = parent;
		foreach (Type type in types) {
			go.AddComponent (type);
		}
		return go;
	}

	static GameObject hidden (GameObject go) {
		// A hidden screen stays asleep when its root is activated, until the game shows it.
		go.SetActive (false);
		return go;
	}

	static Text label (string name, Transform parent, string text) {
		Text label = make (name, parent, typeof(Text)).GetComponent<Text> ();
		label.text = text;
		return label;
	}

	static Image picture (string name, Transform parent, string art) {
		Image image = make (name, parent, typeof(Image)).GetComponent<Image> ();
		// A null art name leaves the slot empty; otherwise the sprite is blank art that carries
		// only the name describe prints.
		image.sprite = art == null ? null : new Sprite { name = art };
		return image;
	}

	static GameObject button (string name, Transform parent, string text, params Type[] types) {
		// Button comes first, then any extra types such as UIButton; the caption is a child named
		// Label.
		GameObject go = make (name, parent, types.Prepend (typeof(Button)).ToArray ());
		label ("Label", go.transform, text);
		return go;
	}

	static GameObject[] models (string name, Transform parent, int count) {
		Transform holder = make (name, parent).transform;
		// One empty child per fighter, named after the first count names in order, under a holder
		// with the given name.
		return names.Take (count).Select (n => make (n, holder)).ToArray ();
	}

	static UIManager.Menu menu (GameObject go) {
		return new UIManager.Menu { UI_Gameobject = go };
	}

	static void buildMainMenu () {
		// Built and activated on every MainMenu load, ahead of the check below, so its Awake runs
		// at once each time and before any UIManager Start.
		root ("PrefsLoader", typeof(PrefsLoader)).SetActive (true);
		// Once a UI manager exists from an earlier load, the persistent objects and screens are
		// not built again.
		if (GameObject.FindObjectOfType<UIManager> () != null) {
			return;
		}
		// These objects live across scene loads, and their order here fixes the order of their
		// Awake calls below.
		GameObject[] kept = { root ("Music", typeof(AudioSource)), root ("AudioPlayer", typeof(BeatEmUpTemplate.AudioPlayer)), root ("InputManager", typeof(InputManager)), root ("Ads", typeof(AdManager), typeof(AdController)) };
		// Index 3 is the Ads object.
		kept [3].tag = "UI";
		GameObject levels = root ("GameLevelsManager", typeof(GameLevelsManager));
		GameLevelsManager manager = levels.GetComponent<GameLevelsManager> ();
		// One boss and one army prefab per fighter name, 13 of each, parented to the level manager
		// so they survive loads with it; they stay inactive, and copies made by Instantiate start
		// inactive too.
		manager.enemy = names.Select (n => prefab (n + " Boss", levels.transform, true)).ToArray ();
		manager.Enemyarmy = names.Select (n => prefab (n + " Army", levels.transform, false)).ToArray ();
		// Each object is kept before it wakes, and the objects are activated in array order with
		// the level manager last.
		foreach (GameObject go in kept.Append (levels)) {
			Object.DontDestroyOnLoad (go);
			go.SetActive (true);
		}
		// The UI is activated last, after every manager has woken.
		buildScreens ().SetActive (true);
	}

	static GameObject prefab (string name, Transform parent, bool boss) {
		GameObject enemy = hidden (make (name, parent, typeof(HumanTag), typeof(EnemyAI)));
		enemy.GetComponent<HumanTag> ().isBoss = boss;
		make ("Model", enemy.transform, typeof(Animator));
		return enemy;
	}

	static GameObject buildScreens () {
		GameObject ui = root ("UIManager", typeof(UIManager));
		UIManager u = ui.GetComponent<UIManager> ();
		// Avatar sprites named after the fighters, shared below with the player selection screen.
		u.playersAvatars = names.Select (n => new Sprite { name = n + " avatar" }).ToArray ();
		// Fighter i costs 100 * i coins, so Atlas is free and Fury costs 500. Every fighter but
		// the first and the last starts locked, and UIManager's Start unlocks those saved as
		// bought.
		u.playerInfoList = names.Select ((n, i) => new PlayerInfo { name = n, region = regions [i], stars = stars [i], price = 100 * i, locked = i > 0 && i < names.Length - 1 }).ToList ();
		Transform t = ui.transform;

		// MainMenu is the one screen not hidden, so it shows as soon as the UI root is activated.
		MainMenuManager main = make ("MainMenu", t, typeof(MainMenuManager), typeof(MenusManager)).GetComponent<MainMenuManager> ();
		// Only the first GenericVariables.playersCount names get models here, in the shop and on
		// the player side of the versus screen.
		main.players = models ("Fighter", main.transform, GenericVariables.playersCount);
		main.avatar = picture ("Avatar", main.transform, null);
		main.Region = label ("Region", main.transform, "");
		main.stars = label ("Stars", main.transform, "");
		main.OnImg = new Sprite { name = "sound on" };
		main.OffImg = new Sprite { name = "sound off" };
		main.soundImage = picture ("Sound", main.transform, null);
		make ("Coins", main.transform, typeof(Text), typeof(TotalCoinsUpdate));
		PopupManager popup = make ("Popup", main.transform, typeof(PopupManager)).GetComponent<PopupManager> ();
		popup.txt = label ("Message", popup.transform, "Win fights to earn coins and unlock fighters!");
		popup.go = popup.gameObject;
		u.MainMenu = menu (main.gameObject);

		ModeMenuManager modes = hidden (make ("ModesSelectionMenu", t, typeof(ModeMenuManager))).GetComponent<ModeMenuManager> ();
		// Three difficulty highlights, each given an Animator; hell gets a lock but no highlight.
		modes.img = new[] { "Easy", "Medium", "Hard" }.Select (m => picture (m + " Highlight", modes.transform, "highlight")).ToArray ();
		foreach (Image highlight in modes.img) {
			highlight.gameObject.AddComponent<Animator> ();
		}
		modes.mediumLocker = picture ("Medium Lock", modes.transform, "lock").gameObject;
		modes.hardLocker = picture ("Hard Lock", modes.transform, "lock").gameObject;
		modes.hellLocker = picture ("Hell Lock", modes.transform, "lock").gameObject;
		modes.avatar = picture ("Avatar", modes.transform, null);
		modes.Region = label ("Region", modes.transform, "");
		modes.stars = label ("Stars", modes.transform, "");
		u.ModesSelectionMenu = menu (modes.gameObject);

		// The shop screen; its lock images, one per playable fighter, are handed to
		// PlayerLockStatus at the end of this block.
		GameObject selection = hidden (make ("PlayerSelectionMenu", t, typeof(PlayerSelectionMenuManager), typeof(PlayerLockStatus)));
		PlayerSelectionMenuManager shop = selection.GetComponent<PlayerSelectionMenuManager> ();
		shop.players = models ("Fighter", selection.transform, GenericVariables.playersCount);
		shop.playersAvatars = u.playersAvatars;
		shop.playerAvatarPlacement = picture ("Avatar", selection.transform, null).gameObject;
		shop.regionPlacement = label ("Region", selection.transform, "").gameObject;
		shop.starsplacement = label ("Stars", selection.transform, "").gameObject;
		shop.mainValue = label ("Price", selection.transform, "");
		shop.buyBTN = button ("Buy", selection.transform, "BUY");
		shop.selectBTN = button ("Select", selection.transform, "SELECT");
		// The confirmation dialog starts hidden inside the shop and holds its own price, message
		// and unlock button.
		shop.ConfirmationDialog = hidden (make ("ConfirmationDialog", selection.transform));
		shop.dialogValue = label ("Price", shop.ConfirmationDialog.transform, "");
		shop.messageTOUser = make ("Message", shop.ConfirmationDialog.transform, typeof(Text), typeof(ClearTextAfter)).GetComponent<Text> ();
		shop.messageTOUser.text = "Unlock this fighter?";
		shop.unlockBTN = button ("Unlock", shop.ConfirmationDialog.transform, "UNLOCK");
		selection.GetComponent<PlayerLockStatus> ().img = names.Take (GenericVariables.playersCount).Select (n => picture (n + " Lock", selection.transform, "lock")).ToArray ();
		u.PlayerSelectionMenu = menu (selection);

		// Both grids come from the same builder and are told apart by isKO.
		u.LevelSelectionMenu = menu (grid ("LevelSelectionMenu", t, GenericVariables.levelsCount, false));
		u.KO = menu (grid ("KO", t, LevelSelectionMenuManager.totalKOLevel, true));

		// The HUD's two avatar images, made below, are wired into the versus screen further down.
		GameObject hud = hidden (make ("HUD", t, typeof(HUDEnabler), typeof(GamePlayPlayerSelection)));
		HUDEnabler health = hud.GetComponent<HUDEnabler> ();
		health.HpSlider1 = make ("Player Health", hud.transform, typeof(Slider)).GetComponent<Slider> ();
		health.HpSlider2 = make ("Enemy Health", hud.transform, typeof(Slider)).GetComponent<Slider> ();
		Image hudAvatar = picture ("Player Avatar", hud.transform, null);
		Image hudEnemyAvatar = picture ("Enemy Avatar", hud.transform, null);
		u.ComboAttackBar = picture ("ComboAttackBar", hud.transform, "bar").gameObject;
		// A child of the combo bar; the touch controls get it as btn2, and describe prints it as a
		// percent because its name ends in Fill.
		Image comboFill = picture ("ComboFill", u.ComboAttackBar.transform, "bar fill");
		ScreenMessages banner = make ("UserEnemyMessages", hud.transform, typeof(ScreenMessages)).GetComponent<ScreenMessages> ();
		banner.txt = new[] { "Face your opponent!" };
		banner.referenceText = label ("Line", banner.transform, "");
		banner.img = picture ("Opponent", banner.transform, null);
		// Enemy Taunt gets isEnemy 0 and Player Taunt gets 1.
		make ("Enemy Taunt", banner.transform, typeof(Text), typeof(TextTyper)).GetComponent<TextTyper> ().isEnemy = 0;
		make ("Player Taunt", banner.transform, typeof(Text), typeof(TextTyper)).GetComponent<TextTyper> ().isEnemy = 1;
		button ("Fight", banner.transform, "FIGHT");
		u.hud = hud;
		u.UserEnemyMessages = banner.gameObject;

		TouchControls touch = hidden (make ("TouchScreenControls", t, typeof(TouchControls))).GetComponent<TouchControls> ();
		touch.btn2 = comboFill;
		// Each combo button has a Button and a UIButton. While DeadCombat1 is shown, press reaches
		// its UIButton first, so UIButton.Click with 1, 2 or 3 goes through it and its Button's
		// interactable flag gates all three.
		u.DeadCombat1Btn = button ("DeadCombat1", touch.transform, "COMBO 1", typeof(UIButton));
		u.DeadCombat2Btn = button ("DeadCombat2", touch.transform, "COMBO 2", typeof(UIButton));
		u.DeadCombat3Btn = button ("DeadCombat3", touch.transform, "COMBO 3", typeof(UIButton));
		u.TouchControls = touch.gameObject;

		GameObject versus = hidden (make ("VersusSelectionMenu", t, typeof(VsMenuManager)));
		VsMenuManager vs = versus.GetComponent<VsMenuManager> ();
		// The player side gets the playable fighters, the enemy side all 13 names.
		vs.players = models ("Player", versus.transform, GenericVariables.playersCount);
		vs.enemies = models ("Enemy", versus.transform, names.Length);
		vs.hudAvatar = hudAvatar;
		vs.hudEnemyAvatar = hudEnemyAvatar;
		vs.avatar = picture ("Avatar", versus.transform, null);
		vs.Region = label ("Region", versus.transform, "");
		vs.stars = label ("Stars", versus.transform, "");
		vs.playername = label ("Player Name", versus.transform, "");
		vs.enemyname = label ("Enemy Name", versus.transform, "");
		vs.playerpower = label ("Player Power", versus.transform, "");
		vs.enemypower = label ("Enemy Power", versus.transform, "");
		vs.playerhealth = label ("Player Health", versus.transform, "");
		vs.enemyhealth = label ("Enemy Health", versus.transform, "");
		u.VersusSelectionMenu = menu (versus);

		GameObject end = hidden (make ("GameOverMenu", t, typeof(GameOverManager)));
		GameOverManager over = end.GetComponent<GameOverManager> ();
		// The screen's contents sit under a Panel assigned to go.
		over.go = make ("Panel", end.transform);
		over.Title = label ("Title", over.go.transform, "");
		over.Score = label ("Score", over.go.transform, "");
		over.NextBTN = button ("Next", over.go.transform, "NEXT");
		over.fillerGameProgress = picture ("ProgressFill", over.go.transform, "progress");
		over.koIMG = picture ("KO", over.go.transform, "knock out");
		over.main = make ("Buttons", over.go.transform);
		// These buttons appear only as a caption naming them; no Button component is made for
		// them.
		label ("Label", over.main.transform, "MAIN MENU | PLAYERS | REPLAY | VIDEO");
		over.rateus = hidden (make ("RatePrompt", over.go.transform));
		label ("Label", over.rateus.transform, "Enjoying the fights? RATE US | LATER");
		// Both menus hold the same object, so showing either one shows this screen.
		u.GameOverMenu = u.GameSuccessMenu = menu (end);

		GameObject pause = hidden (make ("PauseMenu", t, typeof(PauseMenuManager)));
		label ("Title", pause.transform, "PAUSED");
		u.PauseMenu = menu (pause);

		// Two loading screens, one with WaitandHide and one with WaitandHideObject, each with a
		// LoadingFill image that describe prints as a percent.
		u.loadingscreeen = hidden (make ("LoadingScreen", t, typeof(WaitandHide), typeof(LoadingScreen)));
		u.loadingscreeen.GetComponent<LoadingScreen> ().img = picture ("LoadingFill", u.loadingscreeen.transform, "bar");
		u.loadingscreeenRough = hidden (make ("LoadingScreenRough", t, typeof(WaitandHideObject), typeof(LoadingScreen)));
		u.loadingscreeenRough.GetComponent<LoadingScreen> ().img = picture ("LoadingFill", u.loadingscreeenRough.transform, "bar");
		return ui;
	}

	/// <summary>
	/// The level grid of 15 slots, or the knock-out ladder of 6 stages.
	/// </summary>
	static GameObject grid (string name, Transform parent, int count, bool isKO) {
		// The grid starts hidden; isKO tells the shared manager which of the two grids it runs.
		LevelSelectionMenuManager levels = hidden (make (name, parent, typeof(LevelSelectionMenuManager))).GetComponent<LevelSelectionMenuManager> ();
		levels.isKO = isKO;
		levels.avatar = picture ("Avatar", levels.transform, null);
		levels.Region = label ("Region", levels.transform, "");
		levels.stars = label ("Stars", levels.transform, "");
		levels.locked = new Sprite { name = "locked" };
		levels.unlocked = new Sprite { name = "unlocked" };
		levels.selected = new Sprite { name = "selected" };
		levels.arrow = picture ("Arrow", levels.transform, "arrow").gameObject;
		levels.level = new GameObject[count];
		for (int i = 0; i < count; i++) {
			// Slots run in rows of five, 100 apart: slot i sits at (100 * (i % 5), -100 * (i /
			// 5)), so Level 8 (i = 7) is at (200, -100). Each holds an Image for its state, a Lock
			// image and an empty label.
			GameObject slot = make ((isKO ? "Stage " : "Level ") + (i + 1), levels.transform, typeof(Image), typeof(LevelStatusOnMenus));
			((RectTransform)slot.transform).anchoredPosition = new Vector2 (100 * (i % 5), -100 * (i / 5));
			LevelStatusOnMenus status = slot.GetComponent<LevelStatusOnMenus> ();
			status.baseImg = slot.GetComponent<Image> ();
			status.lockIMG = picture ("Lock", slot.transform, "lock");
			label ("Label", slot.transform, "");
			levels.level [i] = slot;
		}
		return levels.gameObject;
	}

	/// <summary>
	/// The arenas share one layout: the army's first place is near the player, the rest and the
	/// boss's far off.
	/// </summary>
	static void buildArena () {
		// The arena root stays inactive until the end, so no arena component wakes before every
		// field is set.
		Transform arena = root ("Arena").transform;
		make ("Capsule left", arena);
		make ("Capsule right", arena);
		// Two objects share the name Body Collider and the tag BODYCOLLIDER.
		make ("Body Collider", arena).tag = "BODYCOLLIDER";
		make ("Body Collider", arena).tag = "BODYCOLLIDER";
		make ("Ring", arena).tag = "POS";
		make ("EnterRingWall", arena, typeof(BoxCollider)).tag = "EnterRingWall";
		SubLevelManager sub = make ("SubLevelManager", arena, typeof(SubLevelManager)).GetComponent<SubLevelManager> ();
		// Eight display characters, Display 1 to Display 8.
		sub.displayercharacters = Enumerable.Range (1, 8).Select (i => make ("Display " + i, sub.transform)).ToArray ();
		GameObject waves = make ("EnemyWaves", arena, typeof(EnemyWaveSystem), typeof(LevelWavesSystemDetails));
		// Three waves, each starting with an empty enemy list.
		waves.GetComponent<EnemyWaveSystem> ().EnemyWaves = new[] { new EnemyWave (), new EnemyWave (), new EnemyWave () };
		LevelWavesSystemDetails details = waves.GetComponent<LevelWavesSystemDetails> ();
		details.bossPOS = place ("Boss POS", waves.transform, 30);
		// Army place 1 is at x = 5, near the player; places 2 to 7 run from 22 to 32 in steps of
		// 2, and the boss's place is at 30.
		details.enemyArmyPOS = Enumerable.Range (0, 7).Select (i => place ("Army POS " + (i + 1), waves.transform, i == 0 ? 5 : 20 + 2 * i)).ToArray ();
		// The player's model child holds the UnitAnimator whose parameters show prints.
		GameObject player = make ("Player", arena, typeof(UnitState), typeof(Rigidbody), typeof(PlayerMovement), typeof(PlayerCombat), typeof(PlayerBasePosition), typeof(PlayerDeadlyCombats));
		player.tag = "Player";
		make ("Model", player.transform, typeof(UnitAnimator));
		player.GetComponent<PlayerBasePosition> ().trans = player.transform;
		// trans is the player's own transform; pos is a Spawn place at x = -2 directly under the
		// arena.
		player.GetComponent<PlayerBasePosition> ().pos = place ("Spawn", arena, -2).transform;
		arena.gameObject.SetActive (true);
	}

	static GameObject place (string name, Transform parent, float x) {
		GameObject go = make (name, parent);
		// Only x is set, in the parent's space; the parents here sit at the origin, so these are
		// also world positions.
		go.transform.localPosition = new Vector3 (x, 0, 0);
		return go;
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the host afresh, as a new process would, with the saved values given, and plays actions.
/// </summary>
public abstract class Play : IDisposable {

	/// <summary>
	/// Every static of the game and the kits as a new process has it.
	/// </summary>
	static readonly Dictionary<FieldInfo, object> firstValues = typeof(GenericVariables).Assembly.GetTypes ().Concat (typeof(UIButton).Assembly.GetTypes ())
		.Where (t => !t.ContainsGenericParameters && (t.Namespace == null || !t.Namespace.StartsWith ("UnityEngine")))
		.SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where (f => !f.IsLiteral && !f.IsInitOnly).ToDictionary (f => f, f => f.GetValue (null));

	readonly string prefs = Path.GetTempFileName ();
	readonly StringWriter output = new StringWriter ();

	/// <summary>
	/// Saved values as "key=value" lines (none keeps the file as the last run left it), then a new
	/// start: statics back to their first values.
	/// </summary>
	protected string Start (params string[] saved) {
		Engine.Reset ();
		foreach (var field in firstValues) {
			field.Key.SetValue (null, field.Value);
		}
		if (saved.Length > 0) {
			File.WriteAllLines (prefs, saved);
		}
		Console.SetOut (output);
		Host.Start (prefs);
		return Screen ();
	}

	/// <summary>
	/// Plays the actions and returns what was printed since the last call.
	/// </summary>
	protected string Act (params string[] actions) {
		foreach (string action in actions) {
			Host.Act (action);
		}
		return Screen ();
	}

	/// <summary>
	/// From the level grid to the fight's start, past the loading screen.
	/// </summary>
	protected string Fight (int slot) {
		return Act ("UIManager.ShowMenu LevelSelectionMenu", "LevelSelectionMenuManager.OnClickLevelBTN " + slot, "VsMenuManager.onClickMPlayGame", "wait 2");
	}

	protected string Saved (string key) {
		return File.ReadAllLines (prefs).FirstOrDefault (l => l.StartsWith (key + "="));
	}

	/// <summary>
	/// Whether a screen is among those shown last.
	/// </summary>
	protected static bool Showing (string printed, string screen) {
		return Last (printed).Contains ("\n" + screen + "\n");
	}

	string Screen () {
		string text = output.ToString ();
		output.GetStringBuilder ().Clear ();
		return text;
	}

	/// <summary>
	/// The last screen printed in a stretch of output.
	/// </summary>
	protected static string Last (string printed) {
		return printed.Substring (printed.LastIndexOf ("== "));
	}

	public void Dispose () {
		File.Delete (prefs);
	}
}

using System;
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

	readonly string prefs = Path.GetTempFileName ();
	readonly StringWriter output = new StringWriter ();

	/// <summary>
	/// Saved values as "key=value" lines, then a new start: statics back to their first values.
	/// </summary>
	protected string Start (params string[] saved) {
		Engine.Reset ();
		foreach (Type type in typeof(GenericVariables).Assembly.GetTypes ().Concat (typeof(UIButton).Assembly.GetTypes ())) {
			if (type.Namespace != null && type.Namespace.StartsWith ("UnityEngine") || type.ContainsGenericParameters) {
				continue;
			}
			foreach (FieldInfo field in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where (f => !f.IsLiteral && !f.IsInitOnly)) {
				field.SetValue (null, field.FieldType.IsValueType ? Activator.CreateInstance (field.FieldType) : null);
			}
			if (type.TypeInitializer != null) {
				type.TypeInitializer.Invoke (null, null);
			}
		}
		File.WriteAllLines (prefs, saved);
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

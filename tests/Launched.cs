using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test is a new run: a first launch of the menu scene, as example/ builds it, from an empty
/// persistent folder, with what the game prints kept in output.
/// </summary>
public abstract class Launched {
	protected readonly StringWriter output = new StringWriter ();

	protected Launched () {
		Application.persistentDataPath = Directory.CreateTempSubdirectory ().FullName;
		Application.hasQuit = false;
		typeof (ImageAdLoader).GetField ("AdShown", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, false);
		Console.SetOut (output);
		Program.Launch ();
	}

	protected static bool Active (string name) => Engine.Objects.Single (o => o.name == name).activeSelf;

	/// <summary>Plays lines as they are typed at the start.</summary>
	protected static void Play (params string[] lines) {
		foreach (var line in lines)
			Program.Play (line);
	}
}

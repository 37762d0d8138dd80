using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays as a player would, through the start's own commands, and gives back what was printed.
/// </summary>
static class Game {

	public static string Run (params string[] commands) {
		var output = new StringWriter ();
		Console.SetOut (output);
		foreach (var command in commands) {
			Play.Command (command);
		}
		return output.ToString ();
	}

	/// <summary>
	/// Clears the progress with the menu's Reset, then opens the scene.
	/// </summary>
	public static void Fresh (string scene) {
		Scenes.Open ("Main");
		Run ("click Menu Reset");
		Scenes.Open (scene);
	}

	public static GameObject Find (string name) {
		return Engine.objects.Last (o => o.name == name);
	}

	public static T Find<T> (string name) {
		return Find (name).GetComponent<T> ();
	}
}

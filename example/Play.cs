/*
 * Command turns a line's words into a script method called by reflection, into Input fields or
 * into a run of engine frames, and Show prints the live objects as text. The click, key and mouse
 * commands end with frames, so what they set off, scene loads included, has happened before the
 * next line is read.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: loads Main, then runs one typed command a line until input ends or the game quits.
/// </summary>
public static class Play {

	static void Main () {
		Scenes.Open ("Main");
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			try {
				Command (line);
			} catch (Exception e) {
				// Invoke wraps a script's exception in TargetInvocationException, so the inner
				// message is the one printed.
				Console.WriteLine ((e.InnerException ?? e).Message);
			}
		}
	}


	/// <summary>
	/// click OBJECT METHOD [ARG], key NAME, mouse X Y, mouse up, wait SECONDS, show.
	/// </summary>
	public static void Command (string line) {
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words[0]) {
		case "click":
			var target = Engine.objects.First (o => o.name == words[1]);
			var script = target.components.First (c => c.GetType ().GetMethod (words[2]) != null);
			// Words after the method name become string arguments: click Menu Load Tutorial calls
			// Load("Tutorial").
			script.GetType ().GetMethod (words[2]).Invoke (script, words.Skip (3).ToArray ());
			Engine.Frame ();
			break;
		case "key":
			Input.keys.Add (Enum.Parse<KeyCode> (words[1], true));
			Engine.Frame ();
			// Keys are cleared after each frame, so only the first frame's Update sees this one; a
			// scene load it requests runs at the start of the second frame.
			Engine.Frame ();
			break;
		case "mouse":
			Input.held = words[1] != "up";
			if (Input.held) {
				Input.mousePosition = new Vector3 (float.Parse (words[1]), float.Parse (words[2]), 0);
			}
			Engine.Frame ();
			break;
		case "wait":
			// Runs about seconds / step frames: wait 1 at a 0.02 step runs about 50.
			for (int i = 0; i < float.Parse (words[1]) / Engine.step; i++) {
				Engine.Frame ();
			}
			break;
		case "show":
			Show ();
			break;
		}
	}


	static void Show () {
		Console.WriteLine ("Scene " + Application.loadedLevelName + ", time scale " + Time.timeScale);
		foreach (var o in Engine.objects.Where (o => o.activeSelf)) {
			var line = o.name + " at " + o.transform.position;
			if (o.transform.rotation.eulerAngles != new Vector3 ()) {
				line += " turned " + o.transform.rotation.eulerAngles;
			}
			foreach (var c in o.components) {
				if (c is Text text && text.enabled) {
					line += " \"" + text.text.Replace ("\n", " / ") + "\"";
				} else if (c is Canvas canvas) {
					line += canvas.enabled ? " shown" : " hidden";
				} else if (c is Image image && image.enabled) {
					line += " image " + (image.sprite == null ? "none" : image.sprite.name);
				} else if (c is Slider slider) {
					line += " slider " + slider.value;
				} else if (c is Animator animator) {
					line += string.Concat (animator.bools.Select (b => " " + b.Key + "=" + b.Value));
				} else if (c is AudioSource audio && audio.isPlaying) {
					line += " playing " + audio.clip.name;
				}
			}
			Console.WriteLine (line);
		}
	}
}

using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Opens a scene with the example's own scene code and plays it with the example's typed commands.
public static class Play {
	public static StringWriter output;

	public static void Open (string scene) {
		PlayerPrefs.DeleteAll ();
		Application.quit = false;
		Console.SetOut (output = new StringWriter ());
		Program.Open (scene);
		Run ("frames 1");
	}

	public static void Run (params string[] lines) {
		foreach (string line in lines) {
			Program.Run (line);
		}
	}

	public static int Ads (string what) {
		return output.ToString ().Split ('\n').Count (l => l == "[ad] " + what);
	}

	public static GameObject Find (string name) { return GameObject.Find (name); }
	public static GameObject[] All (string name) { return GameObject.scene.Where (g => g.name == name).ToArray (); }
	public static bool Anim (string name, string parameter) { return Find (name).GetComponent<Animator> ().GetBool (parameter); }
	public static bool Drawn (string text) { return GUI.drawn.Exists (d => d.kind == "box" && d.text == text); }

	public static void Click (Rect r) {
		Run (string.Format ("click {0} {1}", r.x + 1, r.y + 1));
	}

	// Frames until the condition holds, at most the given number.
	public static void Until (Func<bool> done, int most) {
		for (int i = 0; i < most && !done (); i++) {
			Run ("frames 1");
		}
		Assert.True (done ());
	}
}

/*
 * Forwards scene loads, by name or build index, straight to Application.LoadLevel.
 */
using UnityEngine;

public static class LevelManager {
	public static void Load (string name) {
		Application.LoadLevel (name);
	}
	public static void Load (int index) {
		Application.LoadLevel (index);
	}
}

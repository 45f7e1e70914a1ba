/*
 * Shows coins, score, and restart and home buttons over the frozen game once other code sets
 * isComplete. Start clears the flag on each scene load. Either button sets time scale 1 before
 * loading, since the static scale outlives the scene.
 */
using UnityEngine;

/// <summary>
/// Draws the failure overlay while the static isComplete is true, pausing time meanwhile.
/// </summary>
public class levelFailed : MonoBehaviour {
	public static bool isComplete;
	public GUIStyle pauseMenuS;
	public Rect pauseMenu;
	public Rect coins;
	public Rect scores;
	public GUIStyle coinsS;
	public GUIStyle scoresS;
	public Rect pauseHome;
	public GUIStyle pauseHomeS;
	public Rect pauseRestart;
	public GUIStyle pauseRestartS;
	public float native_width = 1280;
	public float native_height = 800;

	void Start () {
		isComplete = false;
	}

	void OnGUI () {
		if (isComplete == true) {
			Time.timeScale = 0;
			float width = Screen.width / native_width;
			float height = Screen.height / native_height;
			// Scales the 1280x800 layout to the screen: at 1920x1200 both factors are 1.5, so the
			// 600-wide panel is drawn 900 wide.
			GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (width, height, 1));
			GUI.Box (pauseMenu, string.Empty, pauseMenuS);
			GUI.Box (coins, PlayerControl.coins.ToString (), coinsS);
			GUI.Box (scores, PlayerControl.Scoring.ToString (), scoresS);
			if (GUI.Button (pauseRestart, string.Empty, pauseRestartS)) {
				Time.timeScale = 1;
				LevelManager.Load (Application.loadedLevel);
			}
			if (GUI.Button (pauseHome, string.Empty, pauseHomeS)) {
				Time.timeScale = 1;
				Application.LoadLevel (0);
			}
		}
	}
}

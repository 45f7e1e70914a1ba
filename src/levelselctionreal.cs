/*
 * Draws a level-selection screen with immediate-mode GUI, scaled from a 1280×800 layout to the
 * actual screen, and shows PlayerControl's coin and score totals. Escape loads scene 2, the back
 * button loads scene 1, and two mode buttons load named scenes through LevelManager.
 */
using UnityEngine;

public class levelselctionreal : MonoBehaviour {
	public Rect pauseMenu;
	public Rect coins;
	public Rect scores;
	public GUIStyle coinsS;
	public GUIStyle scoresS;
	public GUIStyle NightModeS;
	public Rect NightMode;
	public GUIStyle pauseMenuS;
	public Rect dayMode;

	public Rect back;
	public GUIStyle dayModeS;
	public GUIStyle backS;
	public float native_width = 1280;
	public float native_height = 800;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {

			Application.LoadLevel(2);
		}
	
	}
	void OnGUI()

		//Native Screen
		
	{
		// Per-axis scale factors: a 1920×1080 screen gives 1.5 and 1.35, so every Rect is authored
		// in 1280×800 units and stretched to fit.
		float width = Screen.width / native_width;
		float height = Screen.height / native_height;
		
		
		GUI.matrix = Matrix4x4.TRS (new Vector3( 0, 0, 0), Quaternion.identity, new Vector3(width, height, 1));
		GUI.depth = 0;
		//END
		
		GUI.Box (pauseMenu,string.Empty,pauseMenuS);
		
		GUI.Box (coins,PlayerControl.coins.ToString(),coinsS);
		GUI.Box (scores,PlayerControl.Scoring.ToString(),scoresS);
		
		//Native Screen
		GUI.matrix = Matrix4x4.TRS (new Vector3( 0, 0, 0), Quaternion.identity, new Vector3(width, height, 1));
		GUI.depth = 0;
		//End Native
		if (GUI.Button (back, string.Empty, backS)) {
			
						Application.LoadLevel (1);
				}
		// GUI.Button returns true only on the OnGUI call where the click completes, so each load
		// runs once per click.
		if(GUI.Button(NightMode,string.Empty,NightModeS))
		{
			LevelManager.Load("TimeTrail");
		}
		//Native Screen
		GUI.matrix = Matrix4x4.TRS (new Vector3( 0, 0, 0), Quaternion.identity, new Vector3(width, height, 1));
		GUI.depth = 0;
		//End Native

		if(GUI.Button(dayMode,string.Empty,dayModeS))
		{
			LevelManager.Load("NightMode");
		}
		
	}
}

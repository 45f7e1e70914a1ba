using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Draws the completion overlay while the static isComplete is true, pausing time meanwhile.
/// </summary>
public class levelComplete : MonoBehaviour {
	public static bool isComplete;
	public bool bol = true;
	public bool bol2,videoBol;
	public static bool spawnButtonCheck = false;
	public GUIStyle pauseMenuS;
	
	public Rect pauseMenu;
	
	public Rect coins;
	public Rect scores;
	public GUIStyle pauseHomeS;
	public GUIStyle coinsS;
	public GUIStyle scoresS;
	public GameObject cameraLevel;
	public Rect pauseHome;
	public GUIStyle pauseRestartS;
	
	public Rect pauseRestart;
	
	
	public GUIStyle pauseNextS; 
	public Rect pauseNext;

	//Native Screen
	public bool a;
	public float native_width = 1280;
	public float native_height = 800;

	//End Native Screen
	void Start () {
		a = true;
		bol = true;
		bol2 = true;
		videoBol = true;
		//video
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		//video
		spawnButtonCheck = false;
		// Statics outlive scene reloads, so they are cleared on every Start.
		isComplete = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI()
	{
		
	
		if(isComplete == true)
		{
			
			// Set on every GUI call while the overlay is up; its buttons restore 1.
			Time.timeScale = 0;


			//video
			if(a)
			{
				Advertisement.Show();
				a = false;
			}
			//video
			
			if(bol)
			{
				bol = false;
			}

			
			//Native Screen
			
			float width = Screen.width / native_width;
			// Scales the 1280x800 layout to the screen, e.g. 1920x1080 gives 1.5 by 1.35.
			float height = Screen.height / native_height;
			
			GUI.matrix = Matrix4x4.TRS (new Vector3( 0, 0, 0), Quaternion.identity, new Vector3(width, height, 1));
			GUI.depth = 0;
			//End Native
			
			GUI.Box (pauseMenu,string.Empty,pauseMenuS);
			
			GUI.Box (coins,PlayerControl.coins.ToString(),coinsS);
			GUI.Box (scores,PlayerControl.Scoring.ToString(),scoresS);
			
			//Native Screen
			GUI.matrix = Matrix4x4.TRS (new Vector3( 0, 0, 0), Quaternion.identity, new Vector3(width, height, 1));
			GUI.depth = 0;
			//End Native
			
			if(GUI.Button(pauseHome,string.Empty,pauseHomeS))
			{
				bol = true;
				Time.timeScale = 1;
				isComplete = false;
				
				a = true;
				
			}
			//Native Screen
			GUI.matrix = Matrix4x4.TRS (new Vector3( 0, 0, 0), Quaternion.identity, new Vector3(width, height, 1));
			GUI.depth = 0;
			//End Native
			if(GUI.Button(pauseRestart,string.Empty,pauseRestartS))
			{
				Time.timeScale = 1;
				LevelManager.Load (Application.loadedLevel);
			}
			//Native Screen
			GUI.matrix = Matrix4x4.TRS (new Vector3( 0, 0, 0), Quaternion.identity, new Vector3(width, height, 1));
			GUI.depth = 0;
			//End Native
			if(GUI.Button(pauseNext,string.Empty,pauseNextS))
			{
				// PlayerControl has already set up the next level, so Next resumes as Home does.
				bol = true;
				Time.timeScale = 1;
				isComplete = false;
				a = true;
			}
		}
	}
}

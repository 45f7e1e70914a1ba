using UnityEngine;

public class exitgui : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// Unity may call OnGUI several times per frame, once per event.
	/// </summary>
	void OnGUI(){
	}
}

using UnityEngine;

public class AICarScript : MonoBehaviour {
	// Static, read by PlayerControl; two enemy hits of 0.5 take it from 1 to 0.
	public static float health;

	void Start () {
		health = 1;
	}
}

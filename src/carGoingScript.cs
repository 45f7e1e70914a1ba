/*
 * Moves a car along its own z each frame, and destroys it at z -10 or once the enemy is dead.
 */
using UnityEngine;

public class carGoingScript : MonoBehaviour {
	public static float objectSpeed;

	void Update () {
		if (transform.position.z <= -10 || PlayerControl.enemydead) {
			Destroy (gameObject);
		}
		transform.Translate (0.0f, 0.0f, objectSpeed * Time.deltaTime * 60);
	}
}

/*
 * Moves its object along its own z by objectSpeed per sixtieth of a scaled second.
 */
using UnityEngine;

public class ObstacleScript : MonoBehaviour {
	public static float objectSpeed;

	void Update () {
		transform.Translate (0, 0, objectSpeed * Time.deltaTime * 60);
	}
}

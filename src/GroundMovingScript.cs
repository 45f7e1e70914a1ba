using UnityEngine;

public class GroundMovingScript : MonoBehaviour {
	public static float speed;

	// Scrolls the texture along the road.
	void Update () {
		GetComponent<Renderer> ().material.mainTextureOffset += new Vector2 (0, speed * Time.deltaTime);
	}
}

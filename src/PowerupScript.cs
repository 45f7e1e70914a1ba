using UnityEngine;
using UnityEngine.UI;

public class PowerupScript : MonoBehaviour
{
	public bool powerUpCheck;
	/// <summary>
	/// Static, so one assignment changes the speed of every instance. A distance per 1/60 s:
	/// Update scales it by the frame time, so it holds at any frame rate and stops while paused.
	/// </summary>
	public static float objectSpeed = -0.5f;	

	// Update is called once per frame
	void Update()
	{
		if (powerUpCheck) {

			transform.Translate(0, 0, objectSpeed * Time.deltaTime * 60);

		} else if (!powerUpCheck) {

			transform.Translate(objectSpeed * Time.deltaTime * 60, 0, 0);
		}

	}

}

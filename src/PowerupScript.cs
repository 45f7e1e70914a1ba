using UnityEngine;
using UnityEngine.UI;

public class PowerupScript : MonoBehaviour
{
	public bool powerUpCheck;
	/// <summary>
	/// Static, so one assignment changes the speed of every instance.
	/// </summary>
	public static float objectSpeed = -0.5f;	

	// Update is called once per frame
	void Update()
	{
		if (powerUpCheck) {

			transform.Translate(0, 0, objectSpeed);

		} else if (!powerUpCheck) {

			transform.Translate(objectSpeed, 0, 0);
		}

	}

}

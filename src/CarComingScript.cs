using UnityEngine;

public class CarComingScript : MonoBehaviour {

	/// <summary>
	/// Static: one value moves every car.
	/// </summary>
	public static float objectSpeed; 


	public void DeadOnBoost(){
		transform.GetComponent<Animator> ().SetBool ("onboostdead", false);
		Destroy (gameObject);
	
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.position.z <= -10) {
			Destroy (gameObject);
		} 
		// Destroy waits until frame end, so the move below still runs.
		if (PlayerControl.enemydead) {
			Destroy (gameObject);

		}
		transform.Translate (0.0f, 0.0f, objectSpeed * Time.deltaTime * 60);

	}
}

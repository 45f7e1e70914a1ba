/*
 * Holds one GameObject field; its Start, trigger and Update handlers do nothing.
 */
using UnityEngine;
using  UnityEngine.UI;

public class destroyingPatch : MonoBehaviour {

	public GameObject abc;
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other)
	{
	}
	void Update () {
	
	}
}

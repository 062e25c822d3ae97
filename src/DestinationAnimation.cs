/*
 * Tumbles the object at 5 degrees per second about its local X and Z axes.
 */
using UnityEngine;

public class DestinationAnimation : MonoBehaviour {
	
	void Update () {
		transform.Rotate(Vector3.right * (Time.deltaTime * 5f), Space.Self);
		transform.Rotate(Vector3.forward * (Time.deltaTime * 5f), Space.Self);
	}

}

/*
 * Rotates by rotationVector degrees per second each physics step.
 */
using UnityEngine;

public class CommonRotate : MonoBehaviour {
	public Vector3 rotationVector;
	
	void FixedUpdate () {
		transform.Rotate(rotationVector * Time.deltaTime);
	}
}

/*
 * Rolls the camera about z from a time-driven curve scaled by a shake strength; SetMultipier adds
 * strength, which decays toward zero each step while currentMultiply trails it for a smoother
 * ramp.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {
	public AnimationCurve curveX, curveY, curveRot;
	public float multiply;
	float currentMultiply;
	public float timeMultiply = 2;

	
	public void FixedUpdate () {
		multiply = Mathf.Lerp(multiply, 0, 10 * Time.deltaTime);
		currentMultiply = Mathf.Lerp(currentMultiply, multiply, 3 * Time.deltaTime);
		
		
		Vector3 pos = new Vector3(curveX.Evaluate(Time.time * timeMultiply), curveY.Evaluate(Time.time * timeMultiply), 0);
		Vector3 rot = new Vector3(0, 0, curveRot.Evaluate(Time.time * timeMultiply) * 3);
		transform.eulerAngles = 
			new Vector3(0, 0, Mathf.Lerp(0, rot.z, currentMultiply) * 3);
	}
	
	public void SetMultipier(float setTo){
		multiply += setTo * 3 * Time.deltaTime;
	}
}

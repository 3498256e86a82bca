/*
 * Sets a uniform scale from the curve at half the elapsed game time.
 */
using UnityEngine;

public class CommonScaleBounce : MonoBehaviour {
	public AnimationCurve curve;
	
	void FixedUpdate () {
		float c = curve.Evaluate(Time.time * 0.5f);
		transform.localScale = new Vector3 (c, c, c);
	}
}

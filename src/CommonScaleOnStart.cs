/*
 * Scales the object from its Awake scale times the curve, running over the curve's last key time
 * divided by timeMultiply, on start and on each enable, then restores the original scale.
 */
using UnityEngine;
using System.Collections;

public class CommonScaleOnStart : MonoBehaviour {
	public AnimationCurve curve;
	public float timeMultiply = 1;
	
	public bool allowScale = true;
	
	private Vector3 startScale;
	
	void Awake(){
		startScale = transform.localScale;
	}
	
	void OnEnable(){
		StartCoroutine(AnimateOn());
	}
	
	void Start () {
		StartCoroutine(AnimateOn());
	}
	
	IEnumerator AnimateOn () {
		float t = 0;
		// Clearing allowScale stops the loop and snaps back to the start scale.
		while(allowScale && t < curve.keys[curve.keys.Length - 1].time){
			float s = curve.Evaluate(t);
			transform.localScale = new Vector3(startScale.x * s, startScale.y * s, startScale.z * s);
			t += timeMultiply * Time.deltaTime;
			yield return null;
		}
		transform.localScale = startScale;
	}
}

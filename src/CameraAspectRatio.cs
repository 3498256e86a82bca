/*
 * Picks a base orthographic size from the aspect ratio at start, then widens it each physics step
 * by game speed plus a push that SetZoom eases along a curve.
 */
using UnityEngine;
using System.Collections;

public class CameraAspectRatio : MonoBehaviour {
	Camera cam;
	float fixedAspect;
	public float forceOutwards;
	// Use this for initialization
	void Awake () {
		cam = GetComponent<Camera>();
	}
	
	void Start () { 
		Debug.Log(cam.aspect);
		if(cam.aspect < 1f){
			fixedAspect = 11;
		}
		if(cam.aspect < 1.1f){
			
			fixedAspect = 10f;
		}
		if(cam.aspect < 1.2f){
			
			fixedAspect = 9f;
		}
		if(cam.aspect < 1.3f){
			
			fixedAspect = 8f;
		}
		// This final if/else sets the result whatever came before: under 1.4 gives 7, under 1.5
		// gives 6, otherwise 5.
		if(cam.aspect < 1.4f){
			fixedAspect = 7;
		}
		else if(cam.aspect < 1.5f){
			fixedAspect = 6;
		}
		else {
			fixedAspect = 5;
		}
	}
	
	void FixedUpdate(){
		// Example: gameSpeed 16, multiplier 1, forceOutwards 0 gives 0.85; the speed part is
		// capped at 1.8.
		float moveAmount = (Global.gameSpeed - 11) * Global.gameSpeedMultiplier * 0.17f + forceOutwards;
		if(moveAmount > 1.8f + forceOutwards){
			moveAmount = 1.8f + forceOutwards;
		}
		if(moveAmount > 0){
			cam.orthographicSize = fixedAspect + moveAmount;
		}
		else {
			cam.orthographicSize = fixedAspect;
		}
	}
	
	public IEnumerator SetZoom(AnimationCurve zoomCurve){
		float t = 0;
		float startZoom = forceOutwards;
		while(t < 1){
			forceOutwards = Mathf.Lerp(startZoom, zoomCurve.Evaluate(t), t);
			t += Time.deltaTime;
			yield return null;
		}
	}
}

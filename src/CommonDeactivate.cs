/*
 * Deactivates the listed objects after an optional delay, first activating those in
 * activateAfterTime, either on enable when onEnable is set or via Trigger.
 */
using UnityEngine;
using System.Collections;

public class CommonDeactivate : MonoBehaviour {
	
	public GameObject[] objects;
	public float startDelay;
	public bool onEnable;
	public GameObject[] activateAfterTime;
	
	public void OnEnable(){
		if(onEnable){
			StartCoroutine(DelayedTrigger());
		}
	}
	
	public void Trigger(){
		StartCoroutine(DelayedTrigger());
	}
	
	public IEnumerator DelayedTrigger(){
		// Waits one frame first, even when there is no delay.
		yield return null;
		if(startDelay != 0){
			yield return new WaitForSeconds(startDelay);
		}
		
		foreach(GameObject obj in activateAfterTime){
			obj.SetActive(true);
		}
		foreach(GameObject o in objects){
			o.SetActive(false);
		}
	}
}

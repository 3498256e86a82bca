/*
 * On each enable, waits disableTime seconds, activates the objects in activateAfterTime, then
 * deactivates its own GameObject.
 */
using UnityEngine;
using System.Collections;

public class CommonDisableAfterTime : MonoBehaviour {
	public GameObject[] activateAfterTime;
	public float disableTime = 3.5f;
	
	void OnEnable(){
		StartCoroutine("WaitTime");
	}
	
	IEnumerator WaitTime () {
		yield return new WaitForSeconds(disableTime);
		
		foreach(GameObject obj in activateAfterTime){
			obj.SetActive(true);
		}
		gameObject.SetActive(false);
	}
}

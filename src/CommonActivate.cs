/*
 * Activates every listed object after an optional delay, on each enable when onStart is set or
 * whenever Trigger is called.
 */
using UnityEngine;
using System.Collections;

public class CommonActivate : MonoBehaviour {
	public GameObject[] objects;
	public float delay;
	public bool onStart;

	void OnEnable () {
		if(onStart){
			StartCoroutine(DelayActivate());
		}
	}
	
	public void Trigger(){
		StartCoroutine(DelayActivate());
	}
	
	public IEnumerator DelayActivate () {
		if(delay != 0){
			yield return new WaitForSeconds(delay);
		}
		
		foreach(GameObject o in objects){
			o.SetActive(true);
		}
		yield return null;
	}
}

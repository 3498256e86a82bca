/*
 * Each frame, copies the Google Play controller's status text into this object's TextMesh.
 */
using UnityEngine;

public class GooglePlayLog : MonoBehaviour {
	
	void Update () {
		GetComponent<TextMesh>().text = Global.googlePlay.currentLog;
	}
}

/*
 * Loads the game scene once Time.time exceeds one second.
 */
using UnityEngine;

public class CommonLoadLevel : MonoBehaviour {
	void FixedUpdate () {
		if(Time.time > 1.0f){
			Application.LoadLevel("game");
		}
	}
}

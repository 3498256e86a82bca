/*
 * Each physics step it reads Global.gameActive, but the branch taken when the game is inactive has
 * no statements.
 */
using UnityEngine;

public class HudMenu : MonoBehaviour {
	
	void FixedUpdate () {
		if (!Global.gameActive) {
			
		}
	}
}

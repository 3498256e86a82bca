/*
 * Scrolls the object left by game speed times multiply while the player lives; once local x passes
 * -45 it jumps forward 90 so tiles loop.
 */
using UnityEngine;

public class CommonParallax : MonoBehaviour {
	public float multiply = 0.5f;
	public bool local = true;
	
	float reboundPos = 45;
	
	void FixedUpdate () {
		if(local && !SceneEndGame.IsPlayerDead()){
			if(transform.localPosition.x < -reboundPos){
				transform.localPosition += new Vector3 (reboundPos * 2, 0, 0);
			}
			else {
				transform.localPosition -= new Vector3((Global.gameSpeed * Global.gameSpeedMultiplier) * multiply, 0,0) * Time.deltaTime;
			}
		}
	}
}

/*
 * Scrolls this object right each physics step by gameSpeed × gameSpeedMultiplier while that
 * product exceeds 0.1, and eases gameSpeed toward zero once the player is dead.
 */
using UnityEngine;

public class SceneMove : MonoBehaviour {

	void FixedUpdate () 
	{
		
		if(Global.gameSpeed * Global.gameSpeedMultiplier > 0.1f)
		{
		
		transform.Translate(Vector3.right * Global.gameSpeed * Global.gameSpeedMultiplier * Time.deltaTime);
		
			if(SceneEndGame.IsPlayerDead())
			{
				Global.gameSpeed = Mathf.Lerp (Global.gameSpeed,0,3 * Time.deltaTime);
			}
		}
	}
}

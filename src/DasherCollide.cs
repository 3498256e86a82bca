/*
 * Ends the game when a Killzone-tagged trigger enters while the player is alive.
 */
using UnityEngine;

public class DasherCollide : MonoBehaviour {
	public Transform root;
	public Animation ani;
	
	public void OnTriggerEnter2D (Collider2D collider) {
		if(!SceneEndGame.IsPlayerDead()){
			if (collider.transform.tag == "Killzone") {
				SceneEndGame.EndGame();
			}
		}
	}
}

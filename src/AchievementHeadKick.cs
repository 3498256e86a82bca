/*
 * Unlocks the head-kick achievement when a Limb-tagged trigger with ZombieHeadFly enters while the
 * dasher slides and the player lives.
 */
using UnityEngine;

public class AchievementHeadKick : MonoBehaviour {
	public void OnTriggerEnter2D (Collider2D collider) {
		if(!SceneEndGame.IsPlayerDead()){
			if (collider.transform.tag == "Limb") {
		
				ZombieHeadFly head = collider.GetComponent<ZombieHeadFly>();
				if(head && Global.dasher.sliding){
					Global.googlePlay.UnlockAchievement("ACHIEVEMENT_ID_HEAD_KICK");
				}
			}
		}
	}
}

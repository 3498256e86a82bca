/*
 * Unlocks distance achievements once each as x passes 1000, 2000, then 3000 during live play; the
 * else-if chain tests only the next unreached mark per step.
 */
using UnityEngine;

public class AchievementDistance : MonoBehaviour {

	bool past1000, past2000, past3000;
	void FixedUpdate () {
		if(!SceneEndGame.IsPlayerDead() && Global.gameActive){
			if(!past1000){
				if(transform.position.x > 1000){
					past1000 = true;
					Global.googlePlay.UnlockAchievement("ACHIEVEMENT_ID_DISTANCE_1000");
					// The no-kill variant is judged only when 1000 is first crossed.
					if(Global.killedZombies == 0){
						Global.googlePlay.UnlockAchievement("ACHIEVEMENT_ID_DISTANCE_1000_NO_KILLS");
					}
				}
			}
			else if(!past2000){
				if(transform.position.x > 2000){
					past2000 = true;
					Global.googlePlay.UnlockAchievement("ACHIEVEMENT_ID_DISTANCE_2000");
				}
			}
			else if(!past3000){
				if(transform.position.x > 3000){
					past3000 = true;
					Global.googlePlay.UnlockAchievement("ACHIEVEMENT_ID_DISTANCE_3000");
				}
			}
		}
	}
}

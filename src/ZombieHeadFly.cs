/*
 * Launches a pooled limb on each enable with a random velocity (x 5–14, y 5–9) and spin, and
 * resets its kill count. The fifth zombie it kills, and each one after, calls the achievement
 * unlock.
 */
using UnityEngine;

public class ZombieHeadFly : MonoBehaviour 
{
	
	public int killcount; 
	
	public void AddToKillCount()
	{
		killcount ++;
	
		if(killcount > 4)
		{
			Global.googlePlay.UnlockAchievement("YOUR_ACHIEVEMENT_ID");
		}
	}
	
	void OnEnable()
	{
		killcount = 0;
		
		Rigidbody2D body = GetComponent <Rigidbody2D>();
		body.velocity = new Vector2(Random.Range(5,15),Random.Range(5,10));
		body.angularVelocity = Random.Range(500,1000);

	}
}

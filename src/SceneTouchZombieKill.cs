/*
 * Handles a zombie's trigger contacts. A sliding player, or one with allowRunThroughZombies, kills
 * it; the latter also lowers the speed multiplier. Otherwise the player loses one health point,
 * and the game ends when health drops below 1. A flying limb also kills the zombie and adds to
 * that limb's kill count. zombieDead, reset in OnEnable for pooled reuse, stops a zombie from
 * dying twice.
 */
using UnityEngine;
using PathologicalGames;

public class SceneTouchZombieKill : MonoBehaviour {
	
	public Animation zombieAnimator;
	public string[] deathAnimations;
	public AudioClip[] deathSounds;
	public int dropHeadOnAnimation;
	public int dropArmOnAnimation;
	public ParticleSystem deathParticles;
	public AudioClip chompSound;
	public Transform arm;
	public Transform armSpawn;
	public Transform head;
	public Transform headSpawn;
	private bool zombieDead;
	public bool halloweenLimbSpawn;
	
	void ZombieDie()
	{

		Global.killedZombies ++;
		deathParticles.Play(true);
		zombieDead = true;
		zombieAnimator.GetComponent<ZombieChow>().canChow = false;
		
		// pick a clip
		int choice = Random.Range(0,deathSounds.Length);
		
		if(!halloweenLimbSpawn)
		{
			// spawn any limbs
			if(choice == dropHeadOnAnimation)
					SpawnHead();
			
			if(choice == dropArmOnAnimation)
				SpawnArm();
				
		}
		else
		{
			// Halloween mode: 0 drops nothing, 1 a head and 2 an arm. SpawnHead and SpawnArm then
			// pass only 1 time in 3, so a head appears with a chance of 1 in 9.
			int choice2 = Random.Range(0,3);
			
			if(choice2 == 1)
				SpawnHead();
			else if(choice2 == 2)
				SpawnArm();
		}
			
		// play it
		if(Global.audioPlaySounds)
		{
			GetComponent<AudioSource>().clip = deathSounds[choice];
			GetComponent<AudioSource>().Play ();
		}
		
		Camera.main.GetComponent<CameraShake>().SetMultipier(10);
		zombieAnimator.GetComponent<CommonAnimateRandom>().Stop ();
		zombieAnimator.Play (deathAnimations[Random.Range(0,deathAnimations.Length)]);
	}
	
	// this triggers when a zombie is hit by the player or by a flying limb
	void OnTriggerEnter2D(Collider2D collider)
	{
		if(!zombieDead)
		{
			// hit player
			if(!SceneEndGame.IsPlayerDead() && collider.tag == "Player")
			{
				if(Global.dasher.sliding || Global.dasher.modifiers.allowRunThroughZombies)
				{
					ZombieDie();
					
					if(Global.dasher.modifiers.allowRunThroughZombies)
					{
						// For example, slowDownOnHit 0.5 with a 0.02-second frame lowers the
						// multiplier by 0.01 per kill.
						Global.gameSpeedMultiplier -= Global.dasher.modifiers.slowDownOnHit * Time.deltaTime;
						
					}
				}
				else
				{
					Global.playerHealth --;
					// At 1 health, the next hit drops it to 0 and ends the game.
					if (Global.playerHealth < 1)
					{
						SceneEndGame.EndGame();
					}
					else
						if(Global.audioPlaySounds)
					{
						GetComponent<AudioSource>().clip = chompSound;
						GetComponent<AudioSource>().Play();
					}
				}
			}
			else if(!SceneEndGame.IsPlayerDead() && collider.tag == "Limb")
			{
				ZombieDie();
				
				ZombieHeadFly modifyWhenHit = collider.GetComponent<ZombieHeadFly>();
				if(modifyWhenHit)
				{
					modifyWhenHit.AddToKillCount();
				}
				
			}
		}
	}
	
	void OnEnable()
	{	
		zombieDead = false;
	}
	
	/// <summary>
	/// The limb spawns only when the roll of 0, 1 or 2 comes up 1, a one-in-three chance.
	/// </summary>
	void SpawnHead()
	{
		if(Random.Range(0,3) == 1)
			PoolManager.Pools["Elements"].Spawn(head, headSpawn.position, Quaternion.identity);
	}
	
	void SpawnArm()
	{
		if(Random.Range(0,3) == 1)
			PoolManager.Pools["Elements"].Spawn(arm, armSpawn.position, Quaternion.identity);	
	}
}

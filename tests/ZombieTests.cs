/*
 * Spawns zombies and a limb next to the runner with Launch.Spawn and checks each contact's outcome
 * in killedZombies, playerHealth, animations, sounds and the end of the run. Health starts at 10
 * after Play.
 */
using UnityEngine;
using Xunit;

public class ZombieTests : Launch
{
	[Fact]
	public void SlidingIntoAZombieKillsIt()
	{
		Play();
		SwipeDown();
		Transform zombie = Spawn("zombie", 1);
		Do("wait 0.04");
		Assert.Equal(1, Global.killedZombies);
		Assert.Equal(10, Global.playerHealth, 0);
		Animation animation = zombie.GetComponent<Animation>();
		Assert.True(animation.IsPlaying("die1") || animation.IsPlaying("die2"));
		Assert.StartsWith("zombieDie", zombie.GetComponent<AudioSource>().clip.name);
		Assert.True(zombie.GetComponent<SceneTouchZombieKill>().deathParticles.isPlaying);
		Assert.True(Camera.main.GetComponent<CameraShake>().multiply > 0);
		// Despawning returns the zombie to the pool, so the next Spawn reuses that instance and it
		// can be killed again.
		PathologicalGames.PoolManager.Pools["Elements"].Despawn(zombie);
		Assert.Same(zombie, Spawn("zombie", 1));
		Do("wait 0.04");
		Assert.Equal(2, Global.killedZombies);
	}

	[Fact]
	public void RunningIntoAZombieCostsHealthAndItRecovers()
	{
		Play();
		Transform zombie = Spawn("zombie", 1);
		Do("wait 0.04");
		Assert.Equal(0, Global.killedZombies);
		// A bite costs 1 health; within a second it regains that 1, and from 14.99 it stops
		// between 15 and 15.02.
		Assert.Equal(9, Global.playerHealth, 0);
		Assert.Equal("chomp", zombie.GetComponent<AudioSource>().clip.name);
		Do("wait 1");
		Assert.Equal(10, Global.playerHealth, 0);
		Global.playerHealth = 14.99f;
		Do("wait 1");
		Assert.InRange(Global.playerHealth, 15, 15.02f);
	}

	[Fact]
	public void TheRunEndsUnderOneHealth()
	{
		Play();
		// At 1 per bite, 2.5 falls to 1.5 and the run goes on, then to 0.5, under 1, which ends
		// it.
		Global.playerHealth = 2.5f;
		Spawn("zombie", 1);
		Do("wait 0.04");
		Assert.False(SceneEndGame.IsPlayerDead());
		Spawn("zombie", 1);
		Do("wait 0.04");
		Assert.True(SceneEndGame.IsPlayerDead());
	}

	[Fact]
	public void AKillByRunningThroughSlowsTheRun()
	{
		Play();
		Global.dasher.modifiers.allowRunThroughZombies = true;
		Spawn("zombie", 1);
		Do("wait 0.04");
		Assert.Equal(1, Global.killedZombies);
		Assert.Equal(10, Global.playerHealth, 0);
		Assert.True(Global.gameSpeedMultiplier < 0.97f);
	}

	[Fact]
	public void AFlyingLimbKillsZombiesAndSplatsOnTheGround()
	{
		Play();
		Transform head = Spawn("Head", 5, -1.9f);
		Assert.True(head.GetComponent<Rigidbody2D>().velocity.y >= 5);
		// Five zombies 5 units ahead at the head's height all die to the flying head within one
		// 0.02 second step.
		for (int i = 0; i < 5; i++) Spawn("zombie", 5, 0.83f);
		Do("wait 0.02");
		Assert.Equal(5, Global.killedZombies);
		Assert.Equal(5, head.GetComponent<ZombieHeadFly>().killcount);
		Assert.Contains("Posting achievement failed.", Global.googlePlay.currentLog);
		Do("wait 2");
		Assert.Contains("Splat", log.ToString());
		Assert.InRange(head.position.y, -3.8f, -3.4f);
	}
}

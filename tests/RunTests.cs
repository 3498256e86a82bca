/*
 * Plays runs through Launch's helpers and checks the runner against engine state: the start of a
 * run, scrolling and counters, pooled obstacles, jump and slide rules, and slide slowdown. Exact
 * figures such as the landing height or the 20 to 25 units covered in 2 seconds rely on the random
 * seed of 1 that Start sets.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : Launch
{
	[Fact]
	public void PlayStartsARun()
	{
		Play();
		Assert.Null(Find("PlayButton"));
		Assert.NotNull(Find("Dasher"));
		Assert.NotNull(Find("HordeZombie"));
		Assert.Equal(11, Global.gameSpeed, 1);
		Assert.True(Global.adsServer.hidden);
		Assert.Contains("AdMob: CreateBanner", log.ToString());
		// Right after Play's 0.2 second wait the run is not yet active; one more second makes it
		// active.
		Assert.False(Global.gameActive);
		Do("wait 1");
		Assert.True(Global.gameActive);
		Do("wait 1.6");
		Assert.Contains(GameObject.FindGameObjectsWithTag("Zombie").Concat(GameObject.FindGameObjectsWithTag("Element")), g => g.transform.parent.name == "Elements");
	}

	[Fact]
	public void TheRunScrollsFasterAndTheTextsCountUp()
	{
		// Under a comma-decimal culture the distance text is still the truncated camera x, so 22.7
		// shows as 22.
		CommaDecimals();
		Menu();
		Do("tap PlayButton");
		Assert.Equal("0", Text("DistanceWhole"));
		Do("wait 2");
		float x = Camera.main.transform.position.x;
		Assert.InRange(x, 20, 25);
		Assert.True(Global.gameSpeed > 11.1f);
		Assert.Equal(((int)x).ToString(), Text("DistanceWhole"));
		Assert.Equal(Text("DistanceWhole"), Text("RunBestWhole"));
		Assert.True(Camera.main.orthographicSize > 5);
		Assert.True(Find("SpeedMeter").transform.localScale.x > 1);
		Assert.True(Find("Hills").transform.localPosition.x < 0);
		// The horde trails the camera by 15 units; after a swipe down held for 1.5 seconds it is
		// closer than 14.
		Assert.Equal(x - 15, X("followingHorde"), 0);
		Do("wait 0.5", "touch 640 400", "touch 640 200", "wait 1.5");
		Assert.True(X("followingHorde") > Camera.main.transform.position.x - 14);
	}

	[Fact]
	public void ObstaclesComeFromThePoolAndGoBack()
	{
		Play();
		Transform barrier = Spawn("barrier", 30);
		Do("wait 0.02");
		Transform zombie = GameObject.FindGameObjectsWithTag("Zombie").Select(g => g.transform).Single(t => t.parent.name == "Elements");
		// Spawning the barrier also places a zombie 6 units beyond it.
		Assert.Equal(barrier.position.x + 6, zombie.position.x, 2);
		Do("wait 1");
		Assert.True(zombie.GetComponent<Animation>().IsPlaying("walk") || zombie.GetComponent<Animation>().IsPlaying("lurch"));
		// Moving SCENE 100 units forward leaves both objects behind; within 0.04 seconds both are
		// inactive and the next barrier Spawn returns the same instance.
		Find("SCENE").transform.position += new Vector3(100, 0, 0);
		Do("wait 0.04");
		Assert.Equal(90, X("Ground1"));
		Assert.False(barrier.gameObject.activeSelf);
		Assert.False(zombie.gameObject.activeSelf);
		Assert.Same(barrier, Spawn("barrier", 30));
	}

	[Fact]
	public void ASwipeUpJumpsAndLandsAndAHeldTouchGoesHigher()
	{
		Play();
		SwipeUp();
		float held = 0, released = 0;
		// Peak height over 0.6 seconds while the touch stays held.
		for (int i = 0; i < 30; i++) { Do("wait 0.02"); held = System.Math.Max(held, Y("Dasher")); }
		Assert.True(Camera.main.transform.position.y > 0.3f);
		Do("release", "wait 1.5");
		Assert.Equal(-2.729826f, Y("Dasher"));
		Assert.True(Global.dasher.isGrounded);
		SwipeUp();
		// Released at once, this jump must peak over 0.5 units below the held one.
		Do("release");
		for (int i = 0; i < 30; i++) { Do("wait 0.02"); released = System.Math.Max(released, Y("Dasher")); }
		Assert.True(released > -1.5f && held > released + 0.5f);
	}

	[Fact]
	public void ASwipeInMidAirOrDuringASlideDoesNotJump()
	{
		Play();
		SwipeUp();
		Do("wait 0.1");
		Assert.False(Global.dasher.isGrounded);
		// A swipe while airborne is ignored: the runner lands and runs.
		Do("touch 640 600", "wait 2");
		Assert.True(Global.dasher.isGrounded);
		Assert.True(Global.dasher.GetComponent<Animation>().IsPlaying("run"));
		Do("release", "wait 0.5");
		SwipeDown();
		Do("touch 640 600", "wait 0.1");
		Assert.True(Global.dasher.sliding);
		Assert.Equal(-2.729826f, Y("Dasher"));
	}

	[Fact]
	public void SlidingRightAfterAJumpAndJumpingRightAfterASlideAreRefused()
	{
		Play(editor: true);
		// C right after a jump starts no slide at once, only 0.1 seconds later.
		Do("keydown Space", "keyup Space", "keydown C");
		Assert.False(Global.dasher.sliding);
		Do("wait 0.1");
		Assert.True(Global.dasher.sliding);
		Do("keyup C", "wait 1", "keydown C", "keyup C", "keydown Space", "keyup Space");
		Assert.True(Global.dasher.isGrounded);
	}

	[Fact]
	public void AHeldSlideSlowsTheRunUntilItEnds()
	{
		Play();
		SwipeDown();
		Assert.True(Global.dasher.sliding);
		Do("wait 1");
		Assert.True(Global.gameSpeedMultiplier < 0.9f);
		Do("release", "wait 0.02");
		Assert.False(Global.dasher.sliding);
		// With tutorialActive set, a held slide leaves the player alive at 5.5 seconds and dead by
		// 7.
		Camera.main.GetComponent<SceneSpawn>().tutorialActive = true;
		SwipeDown();
		Do("wait 5.5");
		Assert.False(SceneEndGame.IsPlayerDead());
		Do("wait 1.5");
		Assert.True(SceneEndGame.IsPlayerDead());
	}
}

/*
 * Plays whole runs that end in a death and checks what follows: the red haze, die animation and
 * gore, the death screen with ads shown, the stored best distance and score, and the retry, menu
 * and editor S-key ways on. All four tests go through Die, which starts a run, spawns a barrier
 * and asserts the player is dead 0.3 s later. The later checks read objects and texts by name, so
 * each one depends on the waits before it.
 */
using UnityEngine;
using Xunit;

public class DeathTests : Launch
{
	/// <summary>A run that ends on a barrier's spikes.</summary>
	void Die(bool editor = false)
	{
		Play(editor);
		Spawn("barrier", 3);
		Do("wait 0.3");
		Assert.True(SceneEndGame.IsPlayerDead());
	}

	[Fact]
	public void TheSpikesEndTheRunAndTheDeathScreenFollows()
	{
		CommaDecimals();
		Die();
		Assert.True(Find("RedHaze").GetComponent<Renderer>().enabled);
		Assert.True(Global.dasher.GetComponent<Animation>().IsPlaying("die"));
		Assert.True(Find("gore").GetComponent<ParticleSystem>().isPlaying);
		Assert.Null(Find("GameHud"));
		// At 1.8 s after the barrier spawn, the death screen is up but RestartButton is not. One
		// more second, at 2.8 s, brings it in.
		Do("wait 1.5");
		Assert.True(Find("HordeZombie").GetComponent<Animation>().IsPlaying("chow"));
		Assert.NotNull(Find("DeathScreen"));
		Assert.False(Global.adsServer.hidden);
		float best = PlayerPrefs.GetFloat("TOP_DISTANCE");
		// Equal with precision 1 rounds both values to one decimal. The log line and
		// BestDistanceWhole use the value cut to a whole number, so 37.8 gives "SCORE IS NOW: 37"
		// and "37".
		Assert.Equal(Camera.main.transform.position.x, best, 1);
		Assert.Contains("SCORE IS NOW: " + (long)best, log.ToString());
		Assert.Equal(((int)best).ToString(), Text("BestDistanceWhole"));
		Assert.Equal(((int)PlayerPrefs.GetFloat("TOPSCORE")).ToString(), Text("TopScoreWhole"));
		Assert.Null(Find("RestartButton"));
		Assert.NotNull(Find("DeathSignIn"));
		Assert.Null(Find("DeathLeaderboard"));
		Do("wait 1");
		Assert.NotNull(Find("RestartButton"));
	}

	[Fact]
	public void RetryStartsANewRunAndMenuGoesBack()
	{
		Die();
		Do("wait 3", "tap RestartButton");
		Assert.False(SceneEndGame.IsPlayerDead());
		Assert.Null(Find("DeathScreen"));
		Assert.True(Global.adsServer.hidden);
		// The 3 s wait before the tap passes the 2.8 s at which RestartButton appears. The new run
		// starts with gameSpeed back at 11.
		Assert.Equal(11, Global.gameSpeed, 1);
		Assert.Equal("0", Text("DistanceWhole"));
		Assert.NotNull(Find("GetReady"));
		Do("wait 1");
		Assert.Equal(((int)Camera.main.transform.position.x).ToString(), Text("DistanceWhole"));
		Assert.InRange(Camera.main.transform.position.x, 10, 13);
		Do("wait 0.5");
		Assert.Null(Find("GetReady"));
		Spawn("barrier", 3);
		Do("wait 3.5", "tap MenuButton");
		Assert.NotNull(Find("PlayButton"));
		Assert.Null(Find("Dasher"));
		Assert.Null(Find("DeathScreen"));
	}

	[Fact]
	public void InTheEditorSRestartsAfterADeathAndTheNextRunCanEnd()
	{
		Die(editor: true);
		Do("wait 3", "keydown S", "keyup S", "wait 1");
		Assert.False(SceneEndGame.IsPlayerDead());
		Assert.NotNull(Find("hordeDust"));
		Spawn("barrier", 3);
		Do("wait 0.3");
		Assert.True(SceneEndGame.IsPlayerDead());
	}

	[Fact]
	public void TheBestDistanceIsKeptOnlyWhenBeaten()
	{
		Start();
		PlayerPrefs.SetFloat("TOP_DISTANCE", 200);
		PlayerPrefs.SetFloat("TOPSCORE", 500);
		PlayerPrefs.Save();
		Start();
		Do("wait 2");
		Assert.Equal("200", Text("TopDistanceWhole"));
		Assert.Equal(".0", Text("TopDistanceFraction"));
		Die();
		Do("wait 2");
		// This run stays under 200, so TOP_DISTANCE keeps 200 and the logged score is that kept
		// 200.
		Assert.Equal(200, PlayerPrefs.GetFloat("TOP_DISTANCE"));
		Assert.Equal("500", Text("TopScoreWhole"));
		Assert.Contains("SCORE IS NOW: 200", log.ToString());
	}
}

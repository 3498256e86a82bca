/*
 * Checks signing in from the menu and what follows: the PLAYER_DEFAULT_LOGIN flag that lets the
 * next launch sign in by itself, sign-out, the editor client's failure, and achievements unlocked
 * while running. SignIn, shared by two tests, taps the sign-in button and asserts the log-in 0.3 s
 * later.
 */
using UnityEngine;
using Xunit;

public class GooglePlayTests : Launch
{
	void SignIn()
	{
		Menu();
		Do("wait 1", "tap SignInButton", "wait 0.3");
		Assert.True(Global.googlePlay.loggedIn);
	}

	[Fact]
	public void SignInFromTheButtonThenByItselfOnTheNextLaunch()
	{
		SignIn();
		Assert.Equal("Successfully authenticated", Text("PlayLog"));
		Assert.Null(Find("SignInButton"));
		Assert.Null(Find("MenuPrompts"));
		Assert.Equal(1, PlayerPrefs.GetInt("PLAYER_DEFAULT_LOGIN"));
		// A new launch after a sign-in shows LoggingIn at 2.6 s, with the flag already back at 0.
		// By 2.9 s it is signed in and LoggingIn is gone.
		Start();
		Do("wait 2.6");
		Assert.NotNull(Find("LoggingIn"));
		Assert.Equal(0, PlayerPrefs.GetInt("PLAYER_DEFAULT_LOGIN"));
		Do("wait 0.3");
		Assert.True(Global.googlePlay.loggedIn);
		Assert.Null(Find("LoggingIn"));
		Do("tap LeaderboardButton", "tap AchievementsButton");
		Assert.Contains("Play Games leaderboard LEADERBOARD_ID_PLACEHOLDER: no score", log.ToString());
		// Nothing is unlocked yet, so the line ends right after the colon.
		Assert.Contains("Play Games achievements: \n", log.ToString().Replace("\r", ""));
		Do("wait 0.1", "tap SignOutButton");
		Assert.False(Global.googlePlay.loggedIn);
		Assert.Equal("Requesting Logout", Text("PlayLog"));
		Assert.NotNull(Find("SignInButton"));
		Assert.Null(Find("SignOutButton"));
		Start();
		Do("wait 3");
		Assert.False(Global.googlePlay.loggedIn);
		Assert.NotNull(Find("MenuPrompts"));
	}

	[Fact]
	public void OnlyAStoredFlagOfOneSignsInByItself()
	{
		Start();
		PlayerPrefs.SetInt("PLAYER_DEFAULT_LOGIN", 2);
		PlayerPrefs.Save();
		Start();
		Do("wait 3");
		Assert.False(Global.googlePlay.loggedIn);
		Assert.NotNull(Find("MenuPrompts"));
	}

	[Fact]
	public void TheEditorsClientFailsSignIn()
	{
		Menu(editor: true);
		Do("wait 1", "tap SignInButton", "wait 0.3");
		Assert.False(Global.googlePlay.loggedIn);
		Assert.Equal("Authentication failed.", Text("PlayLog"));
		Assert.NotNull(Find("SignInButton"));
		Assert.Equal(0, PlayerPrefs.GetInt("PLAYER_DEFAULT_LOGIN"));
	}

	[Fact]
	public void DistanceAchievementsUnlockInOrderAndTheNoKillOneOnlyAt1000()
	{
		SignIn();
		Do("tap PlayButton", "wait 1");
		Transform scene = Find("SCENE").transform;
		scene.position = new Vector3(2500, 0, 0);
		Do("wait 0.02");
		Assert.Equal("Successfully unlocked achievement", Global.googlePlay.currentLog);
		Global.googlePlay.ShowAchievements();
		Assert.Contains("Play Games achievements: ACHIEVEMENT_ID_DISTANCE_1000, ACHIEVEMENT_ID_DISTANCE_1000_NO_KILLS\n", log.ToString().Replace("\r", ""));
		Do("wait 0.02");
		// The jump to 2500 gave only DISTANCE_1000 and NO_KILLS. At 2999 the next step adds only
		// DISTANCE_2000, and DISTANCE_3000 follows within 0.2 s, so distances passed in one jump
		// still unlock one at a time, in order.
		scene.position = new Vector3(2999, 0, 0);
		Do("wait 0.02");
		Global.googlePlay.ShowAchievements();
		Assert.Contains("NO_KILLS, ACHIEVEMENT_ID_DISTANCE_2000\n", log.ToString().Replace("\r", ""));
		Do("wait 0.2");
		Global.googlePlay.ShowAchievements();
		Assert.Contains("ACHIEVEMENT_ID_DISTANCE_2000, ACHIEVEMENT_ID_DISTANCE_3000\n", log.ToString().Replace("\r", ""));

		Play(editor: true);
		Do("keydown C");
		Spawn("zombie", 1);
		Do("wait 1", "keyup C");
		Find("SCENE").transform.position = new Vector3(1001, 0, 0);
		Do("wait 0.02");
		Assert.Contains("UnlockAchievement ACHIEVEMENT_ID_DISTANCE_1000\n", log.ToString().Replace("\r", ""));
		// In this editor run C was held across the zombie spawn. Reaching 1001 then unlocks
		// DISTANCE_1000 without NO_KILLS.
		Assert.DoesNotContain("NO_KILLS", log.ToString());
	}

	[Fact]
	public void AFlyingHeadThatHitsTheSlidingRunnerUnlocksTheHeadKick()
	{
		Play(editor: true);
		Spawn("Head", 0, -1.9f);
		Do("wait 0.04");
		Assert.DoesNotContain("HEAD_KICK", log.ToString());
		// The same head at y -1.9 unlocks HEAD_KICK only once C is held.
		Do("keydown C");
		Spawn("Head", 0, -1.9f);
		Do("wait 0.04");
		Assert.Contains("DummyClient: UnlockAchievement ACHIEVEMENT_ID_HEAD_KICK", log.ToString());
	}
}

/*
 * Wraps Google Play Games sign-in, scores and achievements, and registers itself as
 * Global.googlePlay in Awake. 1.5 s after Start, it signs in automatically if the
 * PLAYER_DEFAULT_LOGIN pref is 1, and otherwise shows the menu prompts. Sign-in success, sign-in
 * failure and sign-out each switch their own object lists on and off and store the auto-login
 * pref. Every request writes a status line to currentLog, which GooglePlayLog displays.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using System.Collections;

public class GooglePlayController : MonoBehaviour {
	
	public bool loggedIn;
	
	public string currentLog;
	
	public GameObject[] activateOnLogin;
	public GameObject[] deactivateOnLogin;
	
	public GameObject[] deactivateOnLoginFailed;
	public GameObject[] activateOnLoginFailed;
	
	public GameObject[] activateOnLogout;
	public GameObject[] deactivateOnLogout;
	
	public GameObject menuPrompts;
	public GameObject loggingIn;
	
	private string leaderboardId = "LEADERBOARD_ID_PLACEHOLDER";
	
	public bool eraseStats = false;
	
	public void Start () {
		// When set, wipes every saved pref, including best distances, sound settings and the
		// auto-login flag.
		if (eraseStats)
			PlayerPrefs.DeleteAll();
		Debug.Log ("ACTIVATING GOOGLE PLAY");
		currentLog = "Activating Google Play";
		GooglePlayGames.PlayGamesPlatform.Activate();
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		Debug.Log("ACTIVATING GOOGLE PLAY COMPLETE");
		currentLog = "Google Play Activated!";
		StartCoroutine(DelayLogin());
	}
	
	private IEnumerator DelayLogin () {
		yield return new WaitForSeconds(1.5f);
	
		if (PlayerPrefs.GetInt("PLAYER_DEFAULT_LOGIN") == 1) {
			loggingIn.SetActive(true);
			StartCoroutine(RequestLogin());
		} else {
			menuPrompts.SetActive(true);		
		}
	}
	
	void Awake () {
		Global.googlePlay = this;
	}
	
	public IEnumerator RequestLogin () {
		// The auto-login flag is cleared before the attempt and only set back to 1 on success, so
		// an attempt that never reports back leaves auto-login off for the next launch.
		PlayerPrefs.SetInt("PLAYER_DEFAULT_LOGIN",0);
		PlayerPrefs.Save();
		yield return new WaitForSeconds(0.25f);
		Social.localUser.Authenticate((bool success) => {
			//If login was successful
			currentLog = success ? "Successfully authenticated" : "Authentication failed.";
			if (success) {				
				Debug.Log("Logged in!");
				
				transform.localScale = Vector3.zero;
				
				//Reveal HUD
				loggedIn = true;
				
				PlayerPrefs.SetInt("PLAYER_DEFAULT_LOGIN",1);
				PlayerPrefs.Save();
				
				foreach (GameObject g in activateOnLogin) {
					g.SetActive(true);
				}
				
				foreach (GameObject g in deactivateOnLogin) {
					g.SetActive(false);
				}
			} else {
				//If login failed
				Debug.Log ("FAIL");
				loggedIn = false;
				
				PlayerPrefs.SetInt("PLAYER_DEFAULT_LOGIN",0);
				PlayerPrefs.Save();
				
				foreach (GameObject g in deactivateOnLoginFailed) {
					g.SetActive(false);
				}
				
				foreach (GameObject g in activateOnLoginFailed) {
					g.SetActive(true);
				}
			}
		});
	}
	
	public void UnlockAchievement (string id) {
		// Reporting 100 percent progress marks the achievement as unlocked.
		Social.ReportProgress(id, 100, (bool success) => {
			currentLog = success ? "Successfully unlocked achievement" : "Posting achievement failed.";
		});
	}
	
	public void PostScore (float score) {
		Debug.Log ("POSTING SCORE");
		currentLog = "Posting score";
		Debug.Log ("SCORE IS: " + score);
		// Leaderboard scores are whole numbers, so the distance is truncated: 123.9 is posted as
		// 123.
		long s = (long)score;
		Debug.Log ("SCORE IS NOW: " + s);
		Social.ReportScore(s, leaderboardId, (bool success) => {
			currentLog = success ? "Successfully posted score" : "Posting score failed.";
		});
	}
	
	public void ShowLeaderboard () {
		currentLog = "Requesting Leaderboard";
		((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboardId);
	}
	
	public void ShowAchievements () {
		currentLog = "Requesting Achievements";
		Social.ShowAchievementsUI();
	}
	
	public void RequestLogout () {
		currentLog = "Requesting Logout";
		// Clears auto-login, so the next launch shows the menu prompts instead of signing in.
		PlayerPrefs.SetInt("PLAYER_DEFAULT_LOGIN",0);
		PlayerPrefs.Save();
		loggedIn = false;
		((PlayGamesPlatform)Social.Active).SignOut();
		
		foreach (GameObject g in activateOnLogout) {
			g.SetActive(true);
		}
		
		foreach (GameObject g in deactivateOnLogout) {
			g.SetActive(false);
		}
	}
}

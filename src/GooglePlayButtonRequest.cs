/*
 * Forwards a button press to the Google Play controller. Only the first true flag in the order
 * login, logout, leaderboards, achievements, post score is acted on.
 */
using UnityEngine;

public class GooglePlayButtonRequest : MonoBehaviour {
	
	public bool login;
	public bool logout;
	public bool showLeaderboards;
	public bool showAchievements;
	public bool postScore;
	
	public void Trigger () {
		if (login) {
			Global.googlePlay.StartCoroutine("RequestLogin");
		} else if (logout) {
			Global.googlePlay.RequestLogout();
		} else if (showLeaderboards) {
			Global.googlePlay.ShowLeaderboard();
		} else if (showAchievements) {
			Global.googlePlay.ShowAchievements();
		} else if (postScore) {
			// Posts the saved best distance, which reads as 0 when none has been saved.
			Global.googlePlay.PostScore(PlayerPrefs.GetFloat("TOP_DISTANCE"));
		}
	}
}

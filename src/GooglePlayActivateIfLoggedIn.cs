/*
 * On each enable, if Google Play reports a login, it shows the activate objects and hides the
 * deactivate objects; otherwise it does the reverse. Global.googlePlay must already be set.
 */
using UnityEngine;

public class GooglePlayActivateIfLoggedIn : MonoBehaviour {
	
	public GameObject[] activate;
	
	public GameObject[] deactivate;
	
	void OnEnable () {
		if (Global.googlePlay.loggedIn) {
			foreach (GameObject g in activate) {
				g.SetActive(true);
			}
			foreach (GameObject g in deactivate) {
				g.SetActive(false);
			}
		} else {
			foreach (GameObject g in activate) {
				g.SetActive(false);
			}
			foreach (GameObject g in deactivate) {
				g.SetActive(true);
			}
		}
	}
}

/*
 * Splits a number into whole and fraction parts in one of four flag-chosen modes: the live camera
 * x, the highest camera x since enable (also written to Global.topScore), Global.topScore as set
 * elsewhere, or the saved TOPSCORE pref. The saved mode acts only in OnEnable, where it first
 * stores Global.topScore if that beats the saved value.
 */
using UnityEngine;
using System.Globalization;

public class HudDisplaySpeed : MonoBehaviour {
	
	public TextMesh baseText;
	public TextMesh subText;
	
	public bool displayTopVelocity;
	
	public bool displayTopVelocityFromGlobal;
	
	public bool displayTopSavedVelocity;
	
	private float topSpeed = 0;
	
	void FixedUpdate () {
		if (!displayTopSavedVelocity) {
			if (!displayTopVelocity && !displayTopVelocityFromGlobal) {
				string text = Camera.main.transform.position.x.ToString(CultureInfo.InvariantCulture);
				string[] display = (text + ".0").Split("."[0]);
				
				baseText.text = display[0];
				subText.text = "." + display[1];
			} else {
				if (!displayTopVelocityFromGlobal) {
					// Text changes only on a new maximum, so it keeps showing the best position
					// even if the camera moves back.
					if (Camera.main.transform.position.x > topSpeed) {
						Debug.Log ("IT FUCKING IS");
						topSpeed = Camera.main.transform.position.x;
						Global.topScore = topSpeed;
						
						string text = Camera.main.transform.position.x.ToString(CultureInfo.InvariantCulture);
						string[] display = (text + ".0").Split("."[0]);
						
						baseText.text = display[0];
						subText.text = "." + display[1];
					}
				}
				if (displayTopVelocityFromGlobal) {
					string text = Global.topScore.ToString(CultureInfo.InvariantCulture);
					string[] display = (text + ".0").Split("."[0]);
					
					baseText.text = display[0];
					subText.text = "." + display[1];
				}
			}
		}
	}
	
	void OnEnable () {
		// Restarting at 0 means that in the maximum mode, the next update with camera x above 0
		// overwrites Global.topScore with this enable's values.
		topSpeed = 0;
		if (displayTopSavedVelocity) {
			// Saves only when the run beat the stored best; a missing pref reads as 0.
			if (Global.topScore > PlayerPrefs.GetFloat("TOPSCORE")) {
				PlayerPrefs.SetFloat("TOPSCORE",Global.topScore);
					PlayerPrefs.Save();
			}
			string text = PlayerPrefs.GetFloat("TOPSCORE").ToString(CultureInfo.InvariantCulture);
			string[] display = (text + ".0").Split("."[0]);
			
			baseText.text = display[0];
			subText.text = "." + display[1];
		}
	}
	
}

/*
 * Shows the camera's x position split into a whole part and a fraction part across two TextMeshes.
 * It plays this object's sound each time the camera gets more than 2 units past the last tick.
 * Updates stop once the player is dead.
 */
using UnityEngine;
using System.Globalization;

public class HudDisplayDistance : MonoBehaviour {
	
	public TextMesh baseText;
	public TextMesh subText;
	
	private float last = 0;
	
	void FixedUpdate () {
		if (!SceneEndGame.IsPlayerDead()) {
			// The invariant culture keeps '.' as the separator. For example, 12.5 becomes
			// "12.5.0", which displays as 12 and .5.
			string text = Camera.main.transform.position.x.ToString(CultureInfo.InvariantCulture);
			// Splits on '.'; a whole number such as 12 is given a fraction part of 0.
			string[] display = (text + ".0").Split("."[0]);
			
			baseText.text = display[0];
			subText.text = "." + display[1];
		
			if (Camera.main.transform.position.x > last + 2) {
				last = Camera.main.transform.position.x;
				if (Global.audioPlaySounds)
					GetComponent<AudioSource>().Play();
			}
		}
	}
	
	void OnEnable () {
		// Resetting the tick mark lets a new run tick again from the start.
		last = 0;
		string text = Camera.main.transform.position.x.ToString(CultureInfo.InvariantCulture);
		string[] display = (text + ".0").Split("."[0]);
		
		baseText.text = display[0];
		subText.text = "." + display[1];
	}
}

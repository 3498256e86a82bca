/*
 * On Start and on every enable, a display marked top shows the saved TOP_DISTANCE split into whole
 * and fraction parts. A value of 0, including a missing pref, leaves the text unchanged.
 */
using UnityEngine;
using System.Globalization;

public class HudDistanceScore : MonoBehaviour {
	
	public TextMesh baseText;
	public TextMesh subText;
	
	public bool top;
	
	void Start () {
		Reveal();
	}
	
	void OnEnable () {
		Reveal();
	}
	
	void Reveal () {
		if (top) {
			float distance = PlayerPrefs.GetFloat("TOP_DISTANCE");
			if (distance != 0) {
				string[] text = (distance.ToString(CultureInfo.InvariantCulture) + ".0").Split("."[0]);
				baseText.text = text[0];
				subText.text = "." + text[1];
			}
		}
	}
}

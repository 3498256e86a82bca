/*
 * A two-state HUD toggle that shows one of its two objects and calls TriggerOn or TriggerOff by
 * name on the listed scripts. On enable, it restores its state from the PLAY_MUSIC or PLAY_SOUNDS
 * pref, where 0 or a missing pref means off.
 */
using UnityEngine;

public class HudButtonToggle : MonoBehaviour {
	
	public bool toggledOn;
	
	public bool checkMusic;
	public bool checkSound;
	
	public GameObject toggledOnObject;
	public GameObject toggledOffObject;
	
	public MonoBehaviour[] triggerOnToggle;
	
	void OnEnable () {
		if (checkMusic) {
			// Restoring goes through ToggleOn and ToggleOff, so every enable also plays the
			// splatter sound and re-runs the target scripts' handlers.
			if (PlayerPrefs.GetInt("PLAY_MUSIC") == 0) {
				ToggleOff();
			} else {
				ToggleOn();
			}
		} else if (checkSound) {
			if (PlayerPrefs.GetInt("PLAY_SOUNDS") == 0) {
				ToggleOff();
			} else {
				ToggleOn();
			}
		}
	}
	
	public void ToggleOn () {
		toggledOnObject.SetActive(true);
		toggledOffObject.SetActive(false);
		toggledOn = true;
		Global.buttonSplatter.Trigger();
		foreach (MonoBehaviour m in triggerOnToggle) {
			m.StartCoroutine("TriggerOn");
		}
	}
	
	public void ToggleOff () {
		toggledOnObject.SetActive(false);
		toggledOffObject.SetActive(true);
		toggledOn = false;
		Global.buttonSplatter.Trigger();
		foreach (MonoBehaviour m in triggerOnToggle) {
			m.StartCoroutine("TriggerOff");
		}
	}
	
	/// <summary>
	/// Flips the current state. InputButtonPress calls this for objects tagged ToggleButton.
	/// </summary>
	public void Trigger () {
		if (!toggledOn) {
			ToggleOn();
		} else {
			ToggleOff();
		}
	}
}

/*
 * Handles the music and sound-effect toggles: TriggerOn and TriggerOff store PLAY_MUSIC or
 * PLAY_SOUNDS as 1 or 0 and save it. Music mode starts or stops the AudioSource on the object
 * named _MusicTrack. Sound mode sets Global.audioPlaySounds and notifies every active
 * AudioCheckEnabled component.
 */
using UnityEngine;

public class ToggleAudio : MonoBehaviour {
	
	public bool music;
	
	public void TriggerOn () {
		if (music) {
			PlayerPrefs.SetInt("PLAY_MUSIC", 1);
			// Checking isPlaying keeps the track from restarting when a re-enabled toggle calls
			// TriggerOn again.
			if (!GameObject.Find("_MusicTrack").GetComponent<AudioSource>().isPlaying)
				GameObject.Find("_MusicTrack").GetComponent<AudioSource>().Play();
		} else {
			PlayerPrefs.SetInt("PLAY_SOUNDS", 1);
			Global.audioPlaySounds = true;
			AudioCheckEnabled[] checkForAudio = (AudioCheckEnabled[])GameObject.FindObjectsOfType(typeof(AudioCheckEnabled));
			
			foreach (AudioCheckEnabled a in checkForAudio) {
				a.AudioEnabled();
			}
		}
		PlayerPrefs.Save();
	}
	
	public void TriggerOff () {
		if (music) {
			PlayerPrefs.SetInt("PLAY_MUSIC", 0);
			GameObject.Find("_MusicTrack").GetComponent<AudioSource>().Stop();
		} else {
			PlayerPrefs.SetInt("PLAY_SOUNDS", 0);
			Global.audioPlaySounds = false;
			AudioCheckEnabled[] checkForAudio = (AudioCheckEnabled[])GameObject.FindObjectsOfType(typeof(AudioCheckEnabled));
			
			foreach (AudioCheckEnabled a in checkForAudio) {
				a.AudioDisabled();
			}
		}
		PlayerPrefs.Save();
	}
}

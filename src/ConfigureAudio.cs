/*
 * When the stored flag key reads 0, turns music and sounds on, sets the flag and saves; otherwise
 * stops _MusicTrack if music is off and sets Global.audioPlaySounds from the saved preference.
 */
using UnityEngine;

public class ConfigureAudio : MonoBehaviour {
	void Start () {
		if(PlayerPrefs.GetInt("AUDIO_NOT_CONFIGURED") == 0){
			PlayerPrefs.SetInt("PLAY_MUSIC", 1);
			PlayerPrefs.SetInt("PLAY_SOUNDS", 1);
			PlayerPrefs.SetInt("AUDIO_NOT_CONFIGURED", 1);
			Global.audioPlaySounds = true;
			PlayerPrefs.Save();
		}
		else {
			
			if(PlayerPrefs.GetInt("PLAY_MUSIC") == 0){
				GameObject.Find("_MusicTrack").GetComponent<AudioSource>().Stop();
			}
			
			if(PlayerPrefs.GetInt("PLAY_SOUNDS") == 0){
				Global.audioPlaySounds = false;
			}
			else {
				Global.audioPlaySounds = true;
			}
		}
	}
}

/*
 * Plays the AudioSource on enable only when Global.audioPlaySounds is set; the two public methods
 * start or stop it directly.
 */
using UnityEngine;

public class AudioCheckEnabled : MonoBehaviour {
	AudioSource source;
	void Awake(){
		source = GetComponent<AudioSource>();
	}
	
	void OnEnable () {
		if(Global.audioPlaySounds){
			source.Play();
		}
	}
	
	public void AudioEnabled(){
		source.Play ();
	}
	
	public void AudioDisabled(){
		source.Stop ();
	}
}

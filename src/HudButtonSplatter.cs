/*
 * Registers itself globally and, when sound effects are on, plays a random clip from its list on
 * each button press, so clips must not be empty.
 */
using UnityEngine;

public class HudButtonSplatter : MonoBehaviour {
	
	public AudioClip[] clips;
	
	private AudioSource source;
	
	void Awake () {
		source = GetComponent<AudioSource>();
		Global.buttonSplatter = this;
	}
	
	public void Trigger () {
		if (Global.audioPlaySounds) {
			source.clip = clips[Random.Range(0,clips.Length)];
			source.Play();
		}
	}
}

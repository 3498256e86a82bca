/*
 * Plays a random clip from clips on each 2D collision when sounds are enabled, using the
 * AudioSource cached in Awake.
 */
using UnityEngine;

public class ZombieBodyPartCollide : MonoBehaviour 
{
	
	public ParticleSystem emitParticles;
	AudioSource source;
	public AudioClip[] clips;
	
	void Awake()
	{
		
		source = GetComponent<AudioSource>();
		
	}
	
	void OnCollisionEnter2D(Collision2D collision)
	{
		Debug.Log ("Splat");
		
		
		if(Global.audioPlaySounds)
		{
			source.clip = clips[Random.Range(0,clips.Length)];
			source.Play();
			
		}
		
		
	}
}

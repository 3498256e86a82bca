/*
 * Makes a zombie feed on the dead player. GoChow, called from EndGame, sets a marker at the
 * player's x plus or minus 1. It also starts a sound loop that plays a random chow sound every
 * 0.1–0.5 s while canChow holds. StopChow, called from ResetGame, clears the state and restores
 * the position captured when the zombie was first enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ZombieChow : MonoBehaviour 
{
	
	public bool canChow;
	public string[] chowClips;
	public bool chowIfBehind;
	bool chowActivated;
	bool chowAnimationPlaying;
	float marker;
	public AudioClip[] chowSounds;
	Vector3 startPosition;
	
	void OnEnable () {
		
		GetComponent<AudioSource>().Stop();
		
		canChow = true;
		chowActivated = false;
		// A zero vector is treated as "not yet captured", so the position from the first enable is
		// kept across pool reuse.
		if(startPosition == Vector3.zero)
			startPosition = transform.localPosition;
	}
	
	public void GoChow()
	{
		if(canChow)
		{
			StartCoroutine (ChowSounds());
			chowActivated = true;
			
			marker = GameObject.FindGameObjectWithTag("PlayerBase").transform.position.x + Random.Range (-1.0f,1.0f);
		}
	}
	
	IEnumerator ChowSounds()
	{
		yield return new WaitForSeconds(0.75f);
		
		while(canChow)
		{
			if(Global.audioPlaySounds)
				{
					GetComponent<AudioSource>().clip = chowSounds[Random.Range (0,chowSounds.Length)];
					GetComponent<AudioSource>().Play ();
				}
			yield return new WaitForSeconds(Random.Range(0.1f,0.5f));
		}
	}
	
	public void StopChow()
	{
		if(chowActivated)
		{
			chowActivated = false;
			chowAnimationPlaying = false;
		}
		transform.localPosition = startPosition;
		Debug.Log("chow position reset");
	}
	
	
	
	void FixedUpdate()
	{
		if(canChow)
		{
			
			// && binds tighter than ||, so this means: activated and either chowIfBehind or still
			// right of the marker. Activated zombies that fail this walk left at 3 units per
			// second.
			if(chowActivated && chowIfBehind || chowActivated && (transform.position.x > marker))
			{
				// Each step covers 0.8 × deltaTime of the remaining gap, for example 1.6% at a
				// 0.02-second step, so the zombie slows as it nears the marker.
				transform.position = new Vector3(Mathf.Lerp (transform.position.x,marker,0.8f * Time.deltaTime),
				                                transform.position.y,
				                                transform.position.z);
				
				if(!chowAnimationPlaying)
				{
				 	// The chow animation starts once, when the zombie is within 2 units of the
				 	// marker.
				 	if(transform.position.x < marker + 2 && transform.position.x > marker - 2)
					{
					 	chowAnimationPlaying = true;
					 	transform.animation.CrossFade(chowClips[Random.Range (0,chowClips.Length)],1);
					}
				}
			}
			else if (chowActivated && !chowIfBehind)
			{
				transform.position 
					+= new Vector3(-3,
				               0,
				               0) * Time.deltaTime;
			}
		}
	}
}

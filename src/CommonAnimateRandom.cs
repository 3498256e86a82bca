/*
 * After a random start delay up to randomStartDelay, plays a random clip from clips whenever none
 * is playing until Stop is called; each enable resets the delay and plays tpose.
 */
using UnityEngine;

public class CommonAnimateRandom : MonoBehaviour {
	public string[] clips;

	float startTime;
	public float randomStartDelay = 0.5f;
	float randomStartRange;
	bool allowAnimation;
	
	void OnEnable () {
		allowAnimation = true;
		startTime = Time.time;
		randomStartRange = Random.Range(0f, randomStartDelay);
		animation.Play("tpose");
	}
	
	// Update is called once per frame
	void Update () {
		if(allowAnimation){
			if(!animation.isPlaying){
				if(Time.time - randomStartRange > startTime){
					animation.Play(clips[Random.Range(0, clips.Length)]);
				}
			}
		}
	}
	
	public void Stop(){
		allowAnimation = false;
	}
}

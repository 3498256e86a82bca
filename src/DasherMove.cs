/*
 * Drives the runner character. Each physics step it raises the shared game speed, regenerates
 * health and lets the slide and jump cooldowns recover toward 1. Each frame it handles slide
 * particles, slide release, running footsteps and the speed multiplier. Jump and Slide are called
 * from the input scripts, and Jump starts JumpCurve, which moves the transform up and then down
 * before setting isGrounded back to true. Sliding zeroes jumpCooldown and jumping zeroes
 * slideCooldown, so each action briefly locks out the other. While sliding, the speed multiplier
 * decays, and the game ends once speed times multiplier falls below 3.
 */
using UnityEngine;
using System.Collections;

public class DasherMove : MonoBehaviour {
	
	private Animation ani;
	
	[System.Serializable]
	public class Modifiers {
		public float slowDownOnHit;
		public bool allowRunThroughZombies;
	}
	
	[HideInInspector]
	public bool sliding = false;
	
	public ParticleSystem slideParticles;
	public ParticleSystem jumpParticles;
	
	[HideInInspector]
	public bool isGrounded = true;
	
	public AudioClip[] runningSounds;
	
	public AudioClip slideClip;
	
	/// <summary>
	/// Both cooldowns climb from 0 toward 1 in SlideCooldown, and an action is allowed once its own
	/// cooldown passes 0.2.
	/// </summary>
	private float slideCooldown = 0;
	private float jumpCooldown = 0;
	
	private CameraShake shaker;
	
	private bool slideSoundPlaying = false;
	
	public Modifiers modifiers;
	
	void OnEnable () {
		sliding = false;
		GetComponent<AudioSource>().Stop();
		slideSoundPlaying = false;
	}
	
	private bool slideParticlesPlaying = false;
	private float lastPlayTime = 0;
	
	void Awake () {
		shaker = Camera.main.GetComponent<CameraShake>();
		// Registers itself so the input scripts can reach it through Global.dasher.
		Global.dasher = this;
		ani = GetComponent<Animation>();
	}
	
	private void IncreasePlayerHealth () {
		// Health rises by one unit per second of physics time and stops growing once it reaches
		// 15.
		if (Global.playerHealth < 15) {
			Global.playerHealth += Time.deltaTime;
		}
	}
	
	private void SlideCooldown () {
		// Each step closes 4*dt of the remaining gap. With a 0.02 s step that is 8%, so a cooldown
		// reset to 0 passes 0.2 after 3 steps and passes 0.8 after about 20 steps.
		slideCooldown = Mathf.Lerp(slideCooldown, 1, 4 * Time.deltaTime);
		jumpCooldown = Mathf.Lerp(jumpCooldown, 1, 4 * Time.deltaTime);
	}
	
	void FixedUpdate () {
		IncreaseGameSpeed();
		IncreasePlayerHealth();
		SlideCooldown();
	}
	
	public string[] playerJumpAnimations;
	
	void Update () {
		SetSlideParticles();
		if (!sliding) {
			// Editor-only C key shortcut for sliding, which is ignored once the player is dead.
			if (Application.isEditor)
				if (Input.GetKeyDown(KeyCode.C))
					if (!SceneEndGame.IsPlayerDead())
						Slide();
			SpeedUpPlayer();
			PlayRunningSound();
		} else {
			CheckSlideRelease();
			SlowDownPlayer();
		}
	}
	
	[HideInInspector]
	public float jumpForce;
	
	[HideInInspector]
	public float jumpMultiply;
	
	private float defaultJumpMultiply = 19;
	
	private void SetSlideParticles () {
		// Particles play only while the character is both grounded and sliding, and stop as soon
		// as either becomes false. The flag keeps Play and Stop from being called every frame.
		if (!slideParticlesPlaying && isGrounded && sliding) {
			slideParticlesPlaying = true;
			slideParticles.Play();
		}
		if ((slideParticlesPlaying && !isGrounded) || (slideParticlesPlaying && !sliding)) {
			slideParticlesPlaying = false;
			slideParticles.Stop();
		}
	}
	
	private void PlayRunningSound () {
		if (Global.audioPlaySounds) {
			// Footsteps are spaced at least 0.17 s apart, and each picks a random clip, so
			// runningSounds must not be empty.
			if (!SceneEndGame.IsPlayerDead() && isGrounded && Time.time > lastPlayTime + 0.17f) {
				GetComponent<AudioSource>().clip = runningSounds[Random.Range(0,runningSounds.Length)];
				GetComponent<AudioSource>().Play();
				lastPlayTime = Time.time ;
			}
		}
	}
	
	private void IncreaseGameSpeed () {
		// Speed grows by 0.1 per second of physics time until it reaches 25. Starting from 11,
		// that takes 140 s.
		if (Global.gameSpeed < 25)
			Global.gameSpeed += 0.1f * Time.deltaTime;
	}
	
	private void SlowDownPlayer () {
		// Each frame the multiplier loses 0.2*dt of its current value, so it decays gradually
		// rather than dropping straight to 0.
		Global.gameSpeedMultiplier = Mathf.Lerp(Global.gameSpeedMultiplier, 0, 0.2f * Time.deltaTime);
		// Example: at gameSpeed 11 the game ends once the multiplier drops below about 0.27, since
		// 3 / 11 ≈ 0.27.
		if (Global.gameSpeed * Global.gameSpeedMultiplier < 3) {
			SceneEndGame.EndGame();
		}
	}
	
	private void SpeedUpPlayer () {
		// Recovers the multiplier toward 1 while the player is alive. After death it only moves
		// when the multiplier is negative.
		if ((Global.gameSpeedMultiplier < 0 && SceneEndGame.IsPlayerDead()) || !SceneEndGame.IsPlayerDead())
			Global.gameSpeedMultiplier = Mathf.Lerp(Global.gameSpeedMultiplier, 1, 1 * Time.deltaTime);
	}
	
	public void ReleaseSliding () {
		sliding = false;
		PlayAnimationCrossFade("run", 0.25f);
		GetComponent<AudioSource>().loop = false;
		GetComponent<AudioSource>().Stop();
		slideSoundPlaying = false;
	}
	
	/// <summary>
	/// Release only happens on the ground, so a slide started in the air lasts until landing. In
	/// the editor, letting go of C ends it; on devices, lifting every finger does.
	/// </summary>
	private void CheckSlideRelease () {
		if (Application.isEditor) {
			if (isGrounded) {
				if (!Input.GetKey(KeyCode.C)) {
					ReleaseSliding();
				}
			}
		} else {
			if (isGrounded) {
				if (Input.touchCount == 0) {
					ReleaseSliding();
				}
			}
		}
	}
	
	/// <summary>
	/// Started by name as a coroutine. It needs the player to be alive, not sliding, grounded, past
	/// a jumpCooldown of 0.2, and playing the run or land animation.
	/// </summary>
	public IEnumerator Jump () {
		if (!sliding) {
			if (!SceneEndGame.IsPlayerDead()) {
				if (jumpCooldown > 0.2f) {
					if ((isGrounded && (ani.IsPlaying("run") || ani.IsPlaying("land")) )) {
						isGrounded = false;
						PlayAnimationCrossFade(playerJumpAnimations[UnityEngine.Random.Range(0,playerJumpAnimations.Length)],0.2f);
						jumpParticles.Play();
						StartCoroutine(JumpCurve());
						// Zeroing slideCooldown blocks slides until it passes 0.2. The coroutine
						// then waits for it to pass 0.8, about 0.4 s at 0.02 s steps, before
						// showing the falling animation.
						slideCooldown = 0;
						while (slideCooldown < 0.8f) {
							yield return null;
						}
						if (!sliding) {
							PlayAnimationCrossFade("falling",0.4f);
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// jumpForce starts at 0.5 and loses dt each frame, so the rise lasts 0.5 s. The rise height is
	/// factor*0.125: a held Space or touch with factor 25 gives about 3.1 units, versus 1.25 for an
	/// unheld jump in the editor and about 1.9 on a device.
	/// </summary>
	private IEnumerator JumpCurve () {
		jumpMultiply = defaultJumpMultiply;
		jumpForce = 0.5f;
		while (jumpForce > 0) {
			if (Application.isEditor) {
				if (!Input.GetKey(KeyCode.Space)) {
					transform.position += new Vector3(0,jumpForce * 10,0) * Time.deltaTime;
				} else {
					transform.position += new Vector3(0,jumpForce * 25,0) * Time.deltaTime;
				}
				jumpForce -= Time.deltaTime;
			} else {
				if (Input.touchCount == 0) {
					transform.position += new Vector3(0,jumpForce * 15,0) * Time.deltaTime;
				} else {
					transform.position += new Vector3(0,jumpForce * 25,0) * Time.deltaTime;
				}
				jumpForce -= Time.deltaTime;
			}
			yield return null;
		}
		// Falls with a speed that grows by 15 per second until y reaches -2.729826, then snaps
		// exactly to that height to remove any overshoot.
		float fallSpeed = 0;
		while (transform.position.y > -2.729826) {
			transform.position -= new Vector3(0,fallSpeed,0) * Time.deltaTime;
			fallSpeed += 15 * Time.deltaTime;
			yield return null;
		}
		transform.position = new Vector3(transform.position.x,-2.729826f,transform.position.z);
		isGrounded = true;
		if (!sliding)
			PlayAnimationCrossFade("run", 0.1f);
	}
	
	public void Slide () {
		// A slide requires slideCooldown above 0.2. Camera shake and the slide sound start only
		// when grounded. slideSoundPlaying is set even with sounds off, so repeated Slide calls
		// during one slide do not restart the clip.
		if (slideCooldown > 0.2f) {
			jumpCooldown = 0;
			PlayAnimationCrossFade("sliding", 0.25f);
			sliding = true;
			if (isGrounded) {
				shaker.SetMultipier(2);
				if (!slideSoundPlaying) {
					if (Global.audioPlaySounds) {
						GetComponent<AudioSource>().loop = true;
						GetComponent<AudioSource>().clip = slideClip;
						GetComponent<AudioSource>().Play();
					}
					slideSoundPlaying = true;
				}
			}
		}
	}
	
	public void PlayAnimationCrossFade (string clip, float fadeTime) {
		// Every animation change goes through this guard, so animations freeze once the player is
		// dead.
		if (!SceneEndGame.IsPlayerDead()) {
			ani.CrossFade(clip, fadeTime);
		}
	}
}

/*
 * Runs the player's death sequence. EndGame stops swipe input, the player's sliding and sound,
 * hides the disableOnDeath objects, sets a negative speed multiplier, plays a random death
 * animation and the gore particles, and makes every ZombieChow zombie feed. It then starts
 * EndGameParts on the scene instance. That coroutine waits until the dasher is grounded, stores
 * the camera's x as the distance, and saves it as TOP_DISTANCE if it beats the record. It then
 * posts the best score and reveals the death screen and an ad. ResetGame clears the static dead
 * flag that other scripts poll and undoes the gore and chowing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SceneEndGame : MonoBehaviour
{
	
	static SceneEndGame sceneEndGame;
	static bool playerIsDead;
	
	public GameObject deadComponents;
	public GameObject[] disableOnDeath;
	public string[] playerDeathAnimations;
	
	/// <summary>
	/// Finds the scene's SceneEndGame once and caches it in the static field. If none exists it
	/// logs an error and returns null, so the static callers would then throw.
	/// </summary>
	public static SceneEndGame Instance()
	{
		if(!sceneEndGame)
		{
			sceneEndGame = FindObjectOfType(typeof(SceneEndGame)) as SceneEndGame;
			if(!sceneEndGame)
				Debug.LogError("No script found!");
		}
        return sceneEndGame; 
	}
				
	public void HideObjects()
	{
		foreach(GameObject obj in disableOnDeath)
		{
			obj.SetActive(false);
		}
	}
	
	public static void EndGame()
	{
		
		GameObject.Find ("hordeDust").SetActive(false);
		
		Global.inputController.allowSwipe = false;
		Global.redHaze.StartCoroutine("Trigger");
		Global.dasher.ReleaseSliding();
		Global.dasher.GetComponent<AudioSource>().Stop();
		Instance().HideObjects();
		
		playerIsDead = true;
		
		// A negative multiplier makes gameSpeed times multiplier fall below SceneMove's 0.1
		// threshold, so scrolling stops at once.
		Global.gameSpeedMultiplier = -0.5f;
		
		Animation playerAnim = GameObject.FindGameObjectWithTag("PlayerBase").animation;
		// The integer Random.Range excludes its upper bound, so with three names the index is 0, 1
		// or 2.
		playerAnim.Play(Instance().playerDeathAnimations[Random.Range(0,Instance().playerDeathAnimations.Length)]);
		
		GameObject.Find ("gore").particleSystem.Play(true);
		
		foreach(GameObject zom in GameObject.FindGameObjectsWithTag ("Zombie"))
		{
			
			if(zom.GetComponent<ZombieChow>())
			{
				zom.GetComponent<ZombieChow>().GoChow();
				
			}
		}
		
		Instance().StartCoroutine("EndGameParts");
	}
	
	public IEnumerator EndGameParts()
	{
		
		Global.dasher.jumpForce = 0;
		
		if(Global.audioPlaySounds)
			GetComponent<AudioSource>().Play();
		
		yield return new WaitForSeconds(1);
		// After the one-second wait this yields one more frame before the grounded check begins.
		yield return null;
		
		while(!Global.dasher.isGrounded)
			yield return null;
		
		Global.distance = Camera.main.transform.position.x;
		
		// GetFloat returns 0 for a missing key, so on the first run any positive distance becomes
		// the record.
		if(Global.distance > PlayerPrefs.GetFloat ("TOP_DISTANCE"))
		{
			PlayerPrefs.SetFloat("TOP_DISTANCE",Camera.main.transform.position.x);
			PlayerPrefs.Save ();
		}
		
		Global.googlePlay.PostScore(PlayerPrefs.GetFloat ("TOP_DISTANCE"));
		
		Instance ().RevealDeathScreen();
		Global.adsServer.RevealAd();
	}
	
	public void RevealDeathScreen()
	{
		// Halts any coroutines still running on this component before the death screen is shown.
		StopAllCoroutines();
		
		deadComponents.SetActive(true);
		foreach(GameObject obj in disableOnDeath)
		{
			obj.SetActive(false);
		}
	}
	
	IEnumerator RevealEndScreen()
	{
		yield return new WaitForSeconds(0.75f);
		
		
	}
	
	public static bool IsPlayerDead()
	{
		return playerIsDead;
	}
	
	public static void ResetGame()
	{
		playerIsDead = false;
        GameObject.Find("gore").particleSystem.Stop();
		
		foreach(GameObject zom in GameObject.FindGameObjectsWithTag ("Zombie"))
		{
			
			if(zom.GetComponent<ZombieChow>())
			{
				zom.GetComponent<ZombieChow>().StopChow();
				
			}
		}
		
	}
}

/*
 * Spawns obstacles during a run. Start launches SpawnLoop, which each frame checks for an active
 * game, no tutorial, positive speed and a living player. When all hold, it picks a random
 * sequence, waits its pre-delay, and spawns one random prefab from it into the Elements pool 22
 * units ahead of the camera. It then waits the sequence's post-delay. SceneStartGame starts
 * DelayGameStart and StartTutorialOnGameStart on this component by name.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;


public class SceneSpawn : MonoBehaviour {
	
	/// <summary>
	/// A named group of prefabs, one picked at random per spawn, with the seconds to wait before
	/// and after spawning.
	/// </summary>
	[System.Serializable]
	public class SpawnSequence
	{
		public Transform[] 	spawnRandomObject;
		public string 		name;
		
		public float        delayPreSpawn 	= 2;
		public float 		delayPostSpawn 	= 2;
	}
	
	public SpawnSequence[] sequence;
	

	
	public GameObject[] activateOnStart;
	public GameObject scoreDisplay;
	
	public bool tutorialActive;
	public AnimationCurve tutorialZoomCurve;
	public AnimationCurve tutorialZoomCurveRevert;
	public Transform tutorialFirstObject;
	public GameObject tutorialFirstDisplay;
	public Transform tutorialSecondObject;
	public GameObject tutorialSecondDisplay;
	public Transform tutorialThirdObject;
	public GameObject tutorialThirdDisplay;
	
	void Start()
	{

		Debug.Log("SPAWNING ON DIS: " + transform.name);
		
		StartCoroutine(SpawnLoop());
		
		StartCoroutine(DelayEpicFunLandStart());
		
		scoreDisplay.SetActive(true);
	}
	
	IEnumerator DelayEpicFunLandStart()
	{
		yield return new WaitForSeconds(0.5f);
		foreach(GameObject obj in activateOnStart)
		{
			obj.SetActive(true);
		}
	}
	
	void DisplayTutorial(GameObject revealTutorial, Transform spawnObject)
	{
		
		GetComponent<CameraAspectRatio>().StartCoroutine("SetZoom",tutorialZoomCurve);
		
		// WaitForSeconds uses scaled time, so at a time scale of 0.5 a 2.5-second tutorial wait
		// lasts about 5 real seconds.
		Time.timeScale = 0.5f;
		if(revealTutorial)
			revealTutorial.SetActive(true);
		
		Vector3 spawnPosition = new Vector3(transform.position.x + 22,0,0);

	}
	
	void RevertTutorial(GameObject hideObject)
	{
		if(hideObject)
			hideObject.SetActive(false);
		
		// Sets the time scale to 1 unconditionally, which would also cancel a pause made by
		// ScenePause.
		Time.timeScale = 1;
		
		GetComponent<CameraAspectRatio>().StartCoroutine("SetZoom",tutorialZoomCurveRevert);
		
			
	}
	
	IEnumerator StartTutorialOnGameStart()
	{
		// The local flag is false, so this coroutine only clears tutorialActive and lets SpawnLoop
		// proceed.
		bool useTutorial = false;
		
		if(useTutorial)
		{
			Debug.Log("Starting tutorial");
			
			yield return new WaitForSeconds(1);
			
			scoreDisplay.SetActive(false);
			
			DisplayTutorial(tutorialFirstDisplay,tutorialFirstObject);
			
			yield return new WaitForSeconds(2.5f);
			scoreDisplay.SetActive(true);
			RevertTutorial(tutorialFirstDisplay);
			
			// Each later step runs only if the player is still alive. If the player dies,
			// tutorialActive is left true and SpawnLoop stays idle.
			if(!SceneEndGame.IsPlayerDead())
			{
				yield return new WaitForSeconds(2.5f);
			
				scoreDisplay.SetActive(false);
				DisplayTutorial(null,tutorialSecondObject);
				yield return new WaitForSeconds(2.5f);
				scoreDisplay.SetActive(true);
				RevertTutorial(null);
				
				if(!SceneEndGame.IsPlayerDead())
				{
					yield return new WaitForSeconds(2.5f);
					
					scoreDisplay.SetActive(false);
					DisplayTutorial(null,tutorialThirdObject);
					yield return new WaitForSeconds(2.5f);
					scoreDisplay.SetActive(true);
					RevertTutorial(null);
					
					if(!SceneEndGame.IsPlayerDead())
					{
						yield return new WaitForSeconds(1);
						
						tutorialActive = false;
					}
				}
				
			}
		}
		else
			tutorialActive = false;
		
		
	}
	
	public IEnumerator DelayGameStart()
	{
		yield return new WaitForSeconds(1);
		Global.gameActive = true;
	}

	
	IEnumerator SpawnLoop()
	{
		
		// The trailing yield null guarantees one frame per pass, so the loop never spins within a
		// single frame while idle.
		while(true)
		{
			if(Global.gameActive && !tutorialActive)
			{
				if(Global.gameSpeed > 0 && !SceneEndGame.IsPlayerDead())
				{	
					Debug.Log ("------GAME IS ACTIVE-------");
					
					// The integer range excludes its upper bound. Both sequence and each
					// spawnRandomObject array must be non-empty, or the indexing throws.
					int seq = Random.Range (0,sequence.Length);
					
					float tpre = sequence[seq].delayPreSpawn;
					
					if(Global.gameSpeedMultiplier > 0.5f)
					{
						// A delay of 0 skips the wait entirely.
						if(tpre != 0) yield return new WaitForSeconds(tpre);
					}
					else
					{
						if(tpre != 0) yield return new WaitForSeconds(tpre);
					}
					
					Debug.Log("SPAWNING:" + sequence[seq].name);	
					Debug.Log("SPAWNING:" + sequence[seq].name + " FINAL");
					
					PoolManager.Pools["Elements"].Spawn(sequence[seq].spawnRandomObject[Random.Range(0,sequence[seq].spawnRandomObject.Length)], 
					                                    new Vector3 (Camera.main.transform.position.x + 22, 0, 0), 
					                                    Quaternion.identity);
					
					float tpost = sequence[seq].delayPostSpawn;	
					
					if(Global.gameSpeedMultiplier > 0.5f)
					{
						if(tpost != 0) yield return new WaitForSeconds(tpost);
					}
					else
					{
						if(tpost != 0) yield return new WaitForSeconds(tpost);	
					}	
				}
			}
			
			yield return null;
		}
	}
}

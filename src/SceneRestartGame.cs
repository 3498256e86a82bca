/*
 * Leaves the death screen in one of two ways that share a reset. The shared reset clears the top
 * score and the dead state, resets the parallax scripts and hides the game components. It also
 * despawns Element and Zombie objects into the Elements pool, puts SCENE back at x 0, restores
 * speed 11 and multiplier 1, hides the ad and shows the HUD. Trigger then begins a new run at once
 * through SceneStartGame on the same object, while TriggerMain shows the menu instead.
 */
using UnityEngine;
using PathologicalGames;

public class SceneRestartGame : MonoBehaviour 
{

	public GameObject deathComponents;
	public GameObject gameComponents;
	public GameObject menuComponents;
	public GameObject gameHud;
	
	public void Trigger()
	{
		
		
		
		Global.topScore = 0;
		
		// Runs before the despawns, while zombies are still found by tag, so each one's chow state
		// and position are reset first.
		SceneEndGame.ResetGame();
		
		CommonParallaxExact[] resetScripts = (CommonParallaxExact[]) FindObjectsOfType(typeof(CommonParallaxExact));
		
		foreach(CommonParallaxExact script in resetScripts)
		{
			script.Reset();
		}
		
		gameComponents.SetActive(false);
		
		
		foreach(GameObject elementObj in GameObject.FindGameObjectsWithTag ("Element"))
		{
			PathologicalGames.PoolManager.Pools["Elements"].Despawn(elementObj.transform);
		}
		
		foreach(GameObject elementObj in GameObject.FindGameObjectsWithTag ("Zombie"))
		{
			PathologicalGames.PoolManager.Pools["Elements"].Despawn(elementObj.transform);
		}
	
		Transform sceneObj = GameObject.Find ("SCENE").transform;
		
		sceneObj.position = new Vector3(0,sceneObj.position.y,sceneObj.position.z);
		
		Global.gameSpeed 			=  11;
		Global.gameSpeedMultiplier 	=  1;
		
		Global.adsServer.HideAd();
		
		if(gameHud)
			gameHud.SetActive(true);
		
		// Keeps SpawnLoop idle. SceneStartGame.Trigger starts DelayGameStart, which sets this back
		// to true one second later.
		Global.gameActive = false;
		
		GetComponent<SceneStartGame>().Trigger();
		
		deathComponents.SetActive(false);
		
	}
	
	public void TriggerMain()
	{
		Global.topScore = 0;
		
		SceneEndGame.ResetGame();
		
		CommonParallaxExact[] resetScripts = (CommonParallaxExact[]) FindObjectsOfType(typeof(CommonParallaxExact));
		
		foreach(CommonParallaxExact script in resetScripts)
		{
			script.Reset();
		}
		
		gameComponents.SetActive(false);
		
		
		foreach(GameObject elementObj in GameObject.FindGameObjectsWithTag ("Element"))
		{
			PathologicalGames.PoolManager.Pools["Elements"].Despawn(elementObj.transform);
		}
		
		foreach(GameObject elementObj in GameObject.FindGameObjectsWithTag ("Zombie"))
		{
			PathologicalGames.PoolManager.Pools["Elements"].Despawn(elementObj.transform);
		}

		Global.adsServer.HideAd();
		if(gameHud)
			gameHud.SetActive(true);
		
		Transform sceneObj = GameObject.Find ("SCENE").transform;
		
		sceneObj.position = new Vector3(0,sceneObj.position.y,sceneObj.position.z);
		
		Global.gameSpeed 			=  11;
		Global.gameSpeedMultiplier 	=  1;
		
		menuComponents.SetActive(true);
		
		Global.gameActive = false;
		
		
		deathComponents.SetActive(false);
	}
	
	/// <summary>
	/// Editor-only shortcut: pressing S restarts the run.
	/// </summary>
	void Update()
	{
		if(Application.isEditor && Input.GetKeyDown(KeyCode.S))
		{
			Trigger ();
		}
	}
}

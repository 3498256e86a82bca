/*
 * Starts a run. It begins the tutorial coroutine when PASSED_TUTORIAL is 0, zeros the kill count,
 * resets the parallax scripts, hides the menu and re-enables swiping. It then despawns Element,
 * Zombie and Limb objects and returns SCENE to x 0. Finally it enables the game components, resets
 * the chasing horde, collects an ad and starts DelayGameStart, which sets gameActive one second
 * later.
 */
using UnityEngine;
using PathologicalGames;

public class SceneStartGame : MonoBehaviour {
	
	public GameObject menuComponents;
	public GameObject gameComponents;
	
	public void Trigger()
	{
		
		// GetInt returns 0 for a key that was never saved, so the tutorial coroutine is started in
		// that case.
		if(PlayerPrefs.GetInt("PASSED_TUTORIAL") == 0)
			Camera.main.GetComponent<SceneSpawn>().StartCoroutine("StartTutorialOnGameStart");
		
		
		Global.killedZombies = 0;
		CommonParallaxExact[] resetScripts = (CommonParallaxExact[]) FindObjectsOfType(typeof(CommonParallaxExact));
		
		foreach(CommonParallaxExact script in resetScripts)
		{
			script.Reset();
		}
		
		if(menuComponents)
			menuComponents.SetActive(false);
		
		Global.inputController.allowSwipe = true;
		
		foreach(GameObject elementObj in GameObject.FindGameObjectsWithTag ("Element"))
		{
			PathologicalGames.PoolManager.Pools["Elements"].Despawn(elementObj.transform);
		}
		
		foreach(GameObject elementObj in GameObject.FindGameObjectsWithTag ("Zombie"))
		{
			PathologicalGames.PoolManager.Pools["Elements"].Despawn(elementObj.transform);
		}
		
		foreach(GameObject elementObj in GameObject.FindGameObjectsWithTag ("Limb"))
		{
			PathologicalGames.PoolManager.Pools["Elements"].Despawn(elementObj.transform);
		}
		
		Transform sceneObj = GameObject.Find ("SCENE").transform;
		
		sceneObj.position = new Vector3(0,sceneObj.position.y,sceneObj.position.z);	
		
		gameComponents.SetActive(true);	
		
		
		GameObject.Find("followingHorde").GetComponent<SceneChasingZombies>().Reset();
		Global.adsServer.CollectAd();
		
		Camera.main.GetComponent<SceneSpawn>().StartCoroutine("DelayGameStart");
		
	}
	
	void UpdateNO()
	{
		if(Application.isEditor && Input.GetKeyDown(KeyCode.W))
		{
			Trigger ();
		}
	}
}

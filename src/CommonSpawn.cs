/*
 * On each enable after the first half second of play, spawns spawnObject from the Elements pool at
 * this position and rotation.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class CommonSpawn : MonoBehaviour {
	public Transform spawnObject;

	void OnEnable(){
		if(Time.time > 0.5f){
			PoolManager.Pools["Elements"].Spawn(spawnObject, transform.position, transform.rotation);
		}
	}
	
	IEnumerator DelaySpawn () {
		yield return new WaitForSeconds(1);
		PoolManager.Pools["Elements"].Spawn(spawnObject, transform.position, transform.rotation);
	}
}

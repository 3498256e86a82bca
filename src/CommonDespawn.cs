/*
 * Despawns to the Elements pool once over 60 units left of the main camera.
 */
using UnityEngine;
using PathologicalGames;

public class CommonDespawn : MonoBehaviour {
	void FixedUpdate () {
		if(transform.position.x < Camera.main.transform.position.x - 60){
			PoolManager.Pools["Elements"].Despawn(transform);
		}
	}
}

/*
 * Moves this object along local x as the speed multiplier changes: at multiplier 1 it targets
 * startPosition, and at 0 it targets endPosition. Each step it eases 1.5*dt of the gap toward the
 * target. Reset snaps x back to a fixed value.
 */
using UnityEngine;

public class SceneChasingZombies : MonoBehaviour {
	
	public float startPosition;
	public float endPosition;
	
	void FixedUpdate () {
		float start = Mathf.Lerp(startPosition,endPosition,1.0f - Global.gameSpeedMultiplier);
		transform.localPosition = new Vector3 (Mathf.Lerp(transform.localPosition.x,start,(1.5f) * Time.deltaTime),transform.localPosition.y,transform.localPosition.z);
	}
	
	public void Reset () {
		transform.localPosition = new Vector3(-15.08739f,transform.localPosition.y,transform.localPosition.z);
	}
}

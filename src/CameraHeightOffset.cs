/*
 * Each physics step sets y to 0.3 times the followed object's y minus the offset, keeping x and z.
 */
using UnityEngine;

public class CameraHeightOffset : MonoBehaviour {
	float offset = -2.729826f;
	public Transform follow;
	
	public void FixedUpdate(){
		transform.position = new Vector3(transform.position.x,
			Mathf.Lerp(0, follow.position.y - offset, 0.5f * 0.6f),
			transform.position.z);
	}
}

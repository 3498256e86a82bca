/*
 * Grows this object with the effective speed above 11. For example, speed 16 at multiplier 1 gives
 * 0.5 and a size of 1.5. Growth is capped at size 2.8 and never goes below 1.
 */
using UnityEngine;

public class HudScaleToSpeed : MonoBehaviour {
	
	void FixedUpdate () {
		float scale = (Global.gameSpeed - 11) * Global.gameSpeedMultiplier * 0.1f;
		if (scale > 1.8f) { scale = 1.8f; }
		if (scale > 0) {
			transform.localScale = new Vector3(1 + scale, 1 + scale, 1 + scale);
		} else {
			transform.localScale = new Vector3 (1,1,1);
		}
	}
	
}

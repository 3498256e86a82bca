using UnityEngine;

public class CommonLockZPosition : MonoBehaviour {
	// Update is called once per frame
	void LateUpdate () {
		// Runs in LateUpdate so z is reset after other movement this frame.
		transform.position = new Vector3(transform.position.x, transform.position.y, 0);
	}
}

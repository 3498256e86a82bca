/*
 * Wraps the object 90 units forward once it falls 45 behind the main camera's x; Reset returns it
 * to its Awake position.
 */
using UnityEngine;

public class CommonParallaxExact : MonoBehaviour {
	Vector3 startPos;
	
	void Awake () {
		startPos = transform.position;
	}
	
	public void Reset(){
		transform.position = startPos;
	}
	
	void FixedUpdate(){
		if(transform.position.x < Camera.main.transform.position.x - 45){
			transform.position += new Vector3 (90, 0, 0);
		}
	}
}

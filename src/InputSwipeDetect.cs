/*
 * While allowSwipe is on, turns input into dasher actions. In the editor, C slides and Space
 * jumps. For touch, the first finger's start point is stored, and moving more than a fifth of the
 * screen height up jumps while moving down slides. Each recognised swipe moves the origin to the
 * current position, so one long drag can trigger several actions.
 */
using UnityEngine;

public class InputSwipeDetect : MonoBehaviour {
	
	private Vector2 touchOrigin;
	private Vector2 touchOriginForJump;
	
	public bool allowSwipe = false;
	void Awake () {
		Global.inputController = this;
	}
	
	void Update () {
		if (allowSwipe) {
			if (Application.isEditor) {
				if (Input.GetKey (KeyCode.C)) {
					// GetKey is true on every frame C is held, so Slide is called repeatedly for
					// the whole press.
					Global.dasher.Slide();
				} else if (Input.GetKeyDown (KeyCode.Space)) {
					Global.dasher.StartCoroutine("Jump");
				}
			}
			if (Input.touchCount > 0) {
				Touch myTouch = Input.GetTouch(0);
				if (touchOrigin == Vector2.zero) {
					touchOrigin = myTouch.position;
					touchOriginForJump = touchOrigin;
				} else if (myTouch.position.y > touchOrigin.y + Screen.height * 0.2f) {
					touchOrigin = myTouch.position;	
					Global.dasher.StartCoroutine("Jump");
				} else if (myTouch.position.y < touchOrigin.y - Screen.height * 0.2f) {
					touchOrigin = myTouch.position;
					Global.dasher.Slide();
				}
			} else {
				// Lifting every finger clears the origin, so the next touch starts a fresh swipe.
				touchOrigin = Vector2.zero;
				touchOriginForJump = Vector2.zero;
			}
		}
	}
}

/*
 * Each frame, casts a ray from the first touch. On the frame that touch ends over a collider
 * tagged Button or ToggleButton, it triggers that object's HudButton or HudButtonToggle, so tagged
 * objects must carry the matching component.
 */
using UnityEngine;

public class InputButtonPress : MonoBehaviour {
	
	void Update () {
		if (Input.touchCount > 0) {
			Touch touch = Input.touches[0];		
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(touch.position);
			if (Physics.Raycast(ray, out hit)) {
				if (hit.collider.tag == "Button" && touch.phase == TouchPhase.Ended) {
					hit.collider.GetComponent<HudButton>().Trigger();
				} else if (hit.collider.tag == "ToggleButton" && touch.phase == TouchPhase.Ended) {
					hit.collider.GetComponent<HudButtonToggle>().Trigger();
				}
			}
		}
	}
}

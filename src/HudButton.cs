/*
 * A pressable HUD button. When enabled, it plays its scale curve, and if a finger is already down
 * it ignores presses until every touch is gone. Trigger, called by InputButtonPress or the test
 * key, plays the splatter sound, replays the curve, reveals objects and starts the named method on
 * each listed script.
 */
using UnityEngine;
using System.Collections;

public class HudButton : MonoBehaviour {
	
	public MonoBehaviour[] triggerScripts;
	public string triggerScriptsMethod = "Trigger";
	
	public GameObject[] revealOnStart;
	
	public KeyCode testKey;
	
	public AnimationCurve pressCurve;
	
	private bool allowTouch;
	
	void OnEnable () {
		if (Input.touchCount > 0) {
			allowTouch = false;
			StartCoroutine("WaitForUntouch");
		} else {
			allowTouch = true;
		}
		
		StartCoroutine(ProcessCurve());
	}
	
	private Vector3 startScale;
	
	void Awake () {
		startScale = transform.localScale;
	}
	
	private IEnumerator ProcessCurve () {
		if (pressCurve.keys.Length > 0) {
			float curveStartTime = Time.time;
			// Scales relative to the size captured in Awake until the curve's last key time, then
			// restores that size exactly. An empty curve leaves the scale unchanged.
			while (Time.time - curveStartTime < pressCurve.keys[pressCurve.keys.Length-1].time) {
				float s = pressCurve.Evaluate(Time.time - curveStartTime);
				transform.localScale = new Vector3(startScale.x * s, startScale.y * s, startScale.z * s);
				yield return null;
			}
			transform.localScale = startScale;
		}
	}
	
	private IEnumerator WaitForUntouch () {
		while (Input.touchCount > 0) {
			yield return null;
		}
		// Waits one more frame after the last touch is gone before accepting presses.
		yield return null;
		allowTouch = true;
	}
	
	public void Trigger () {
		if (allowTouch) {
			Global.buttonSplatter.Trigger();
			StartCoroutine(ProcessCurve());
			foreach (GameObject g in revealOnStart) {
				g.SetActive(true);
			}
			foreach (MonoBehaviour m in triggerScripts) {
				// Starts the method named by triggerScriptsMethod, which defaults to Trigger, on
				// each listed script.
				m.StartCoroutine(triggerScriptsMethod);
			}
		}
	}
	
	void Update () {
		if (Input.GetKeyDown(testKey)) {
			Trigger();
		}
	}
}

/*
 * Registers itself globally. Its Trigger coroutine boosts camera shake, shows the renderer and
 * drives the material's _Fade value along curve until the last key time, then hides it. The curve
 * needs at least one key.
 */
using UnityEngine;
using System.Collections;

public class HudRedHaze : MonoBehaviour {
	
	public AnimationCurve curve;
	
	void Awake () {
		Global.redHaze = this;
	}
	
	public IEnumerator Trigger () {
		float t = 0;
		Camera.main.GetComponent<CameraShake>().SetMultipier(50);
		renderer.enabled = true;
		while (t < curve.keys[curve.keys.Length - 1].time) {
			t += Time.deltaTime;
			renderer.material.SetFloat("_Fade",curve.Evaluate(t));
			yield return null;
		}
		renderer.enabled = false;
	}
}

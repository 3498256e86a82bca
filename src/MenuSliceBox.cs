/*
 * Holds an icon and a list of scripts with a method name, set in the inspector; its per-frame
 * update does nothing.
 */
using UnityEngine;

public class MenuSliceBox : MonoBehaviour {
	
	public GameObject icon;
	
	public MonoBehaviour[] triggerOnSmash;
	public string triggerOnSmashMethod = "Trigger";
	
	void Update () {
	
	}
}

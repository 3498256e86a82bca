/*
 * Keeps item counts in PlayerPrefs under the key itemName plus "_COUNT". Start loads them, with a
 * missing key reading as 0, and SaveInventory writes them all and saves. Items sharing a name
 * share one key.
 */
using UnityEngine;

public class InventoryController : MonoBehaviour {
	
	[System.Serializable]
	public class Inventory {
		public string itemName;
		public int count;
	}
	
	public Inventory[] inventory;
	
	public void SaveInventory () {
		foreach (Inventory a in inventory) {
			PlayerPrefs.SetInt(a.itemName + "_COUNT",a.count);
		}
		PlayerPrefs.Save();
	}
	
	public void LoadInventory () {
		foreach (Inventory a in inventory) {
			Debug.Log ("Loading inventory " + a.itemName);
			a.count = PlayerPrefs.GetInt(a.itemName + "_COUNT");
			Debug.Log ("|--- Inventory count: " + a.count);
		}
	}
	
	void Start () {
		LoadInventory();
	}
}

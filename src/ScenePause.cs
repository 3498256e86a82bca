/*
 * Toggles pause by switching Time.timeScale between 0 and 1, showing the prompt and recolouring
 * the text. When the app is backgrounded it pauses but never unpauses, so resuming is left to
 * Trigger.
 */
using UnityEngine;

public class ScenePause : MonoBehaviour {
	
	public TextMesh textMesh;
	public Color onColour;
	public Color offColour;
	public GameObject prompt;
	
	
	public void Start()
	{
		textMesh.color = offColour;
	}
	
	public void Trigger()
	{
		
		Debug.Log("---PAUSE TRIGGERED---");
		
		if(Time.timeScale != 0)
		{
			prompt.SetActive(true);
			Time.timeScale = 0;
			textMesh.color = onColour;
		}
		else
		{
			prompt.SetActive(false);
			Time.timeScale = 1.0f;
			textMesh.color = offColour;
		}
	}
	
	public void OnApplicationPause(bool pauseStatus)
	{
		if(pauseStatus)
		{
			prompt.SetActive(true);
			Time.timeScale = 0;
			textMesh.color = onColour;
		}
	}
		
}

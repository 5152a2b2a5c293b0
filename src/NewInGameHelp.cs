/*
 * Spawns the buttonHelp prefabs one at a time at their cached positions, waiting for
 * FadeOutComplete before each next one, then sets ShownGameHelp to 1 so later Updates return at
 * once.
 */
using UnityEngine;

public class NewInGameHelp : MonoBehaviour 
{
	public GameObject[] buttonHelp;
	
	/// <summary>
	/// Holds at most ten positions, one per buttonHelp entry.
	/// </summary>
	private Vector3[] buttonHelpPos = new Vector3[10];

	bool fadeOutComplete;
	int index;
	// Use this for initialization
	void Start () 
	{
		for (int i = 0; i < buttonHelp.Length; i++) 
		{
			buttonHelpPos [i] = buttonHelp [i].transform.position;		
		}
		fadeOutComplete = true;
	}
	
	// Update is called once per frame
	void Update () 
	{	
		if(PlayerPrefs.GetInt(GameEnums.ShownGameHelp) == 1)
		{
			return;
		}
		if (fadeOutComplete && index < buttonHelp.Length) 
		{
			Instantiate (buttonHelp [index], buttonHelpPos [index], Quaternion.identity);
			index++;
			fadeOutComplete = false;
		}
		
		if(index >= buttonHelp.Length)
		{
			PlayerPrefs.SetInt(GameEnums.ShownGameHelp, 1);
		}
	}
	
	public void FadeOutComplete()
	{
		fadeOutComplete = true;
	}
}

/*
 * Level selection without lock handling. Start sets timeScale back to 1. A level button saves its
 * one-based level number for the selected mode and opens environment selection, and Back returns
 * to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionScriptScroll : MonoBehaviour {

	
	void Start ()
	{
		Time.timeScale = 1;
		int mode = PlayerPrefs.GetInt ("SelectedMode");
		int NoOfLevels = PlayerPrefs.GetInt ("totalLevels"+mode,1);
	}

	public void LevelButtonClicked(int level)
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		int mode = PlayerPrefs.GetInt ("SelectedMode");
		PlayerPrefs.SetInt ("CurrentLevel"+mode, level+1);
		GameObject.Find ("Loading").GetComponent<Image>().enabled = true;
		Application.LoadLevel ("Environment Selection");  	   
	}
	
	void Update ()
	{
		
	}
	
	public void BackButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel ("MainMenu");
	}
}

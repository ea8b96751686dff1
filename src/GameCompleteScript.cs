/*
 * Buttons on the level-complete screen. Both buttons set timeScale back to 1, which
 * ShowGameComplete had set to 0, before loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameCompleteScript : MonoBehaviour {

	void Start ()
	{
	}

	public void NextButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		int mode = PlayerPrefs.GetInt ("SelectedMode");

		// Advances the level counter for the selected mode; for example, level 20 becomes 21, and
		// the main menu loads instead of Level21.
		int lvlNo = PlayerPrefs.GetInt ("CurrentLevel"+mode, 1);
		lvlNo++;
		PlayerPrefs.SetInt ("CurrentLevel"+mode, lvlNo);
		if(lvlNo <=20)
		{
			Application.LoadLevel ("Level"+lvlNo); 	
		}
		else
		{
			Application.LoadLevel ("MainMenu");
		}
	}

	public void HomeButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        Application.LoadLevel ("MainMenu");
	}

}

/*
 * Level grid for the selected mode. Start puts a lock on all twenty buttons, hides the locks of
 * unlocked levels, and sets the current level to the newest unlocked one. A level button stores
 * its choice and opens bus selection.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelSelectionScript : MonoBehaviour {
	GameObject [] locks;
	int selectedLevel;

	void Start ()
	{
		int mode = PlayerPrefs.GetInt ("SelectedMode");

		Time.timeScale = 1;
		locks = new GameObject[20];
		int NoOfLevels = PlayerPrefs.GetInt ("totalLevels"+mode, 1);
		// With 3 unlocked levels, selectedLevel is 2 and CurrentLevel becomes 3, the newest level.
		selectedLevel = (NoOfLevels - 1);    
		PlayerPrefs.SetInt ("CurrentLevel" + mode, (selectedLevel + 1));

		
		GameObject lockParent = GameObject.Find ("Locks");

		// Expects "Locks" to hold twenty children, one per level button.
		for(int i=0;i<20;i++)
		{
			locks [i] = lockParent.transform.GetChild(i).gameObject;
		}
		for(int i=0;i<20;i++)
		{
			locks [i].SetActive(true);
		}

		// Hides the lock on each unlocked level; the count passes 20 once the last level is done.
		for(int i=0;i<NoOfLevels && i<20;i++)
		{
			locks [i].SetActive(false);
		}
	}

	public void LevelButtonClicked(int level)
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		int mode = PlayerPrefs.GetInt ("SelectedMode");
		// Buttons pass a zero-based index, which is saved as a one-based level number.
		PlayerPrefs.SetInt ("CurrentLevel"+mode, level+1);
		GameObject.Find ("Loading").GetComponent<Image>().enabled = true;
		Application.LoadLevel ("BusSelection");  	   
	}

	public void SelectButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
	}
	
	void Update ()
    {
	}
	
	public void BackButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
		Application.LoadLevel ("MainMenu");
	}
}

/*
 * Main menu controller. Start sets timeScale back to 1, shows the saved best score, initializes
 * Unity Ads and may show the rating prompt. Escape or Quit opens the exit dialog after trying an
 * ad. The other buttons switch scenes, open store pages, or swap between the menu buttons and the
 * two dialogs.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class MainMenuScriptNew : MonoBehaviour {

	public GameObject MainMenuButtons;
	public GameObject RateUsDialog;
	public GameObject ExitDialog;
	public Text t;

	void Start ()
	{
		Time.timeScale = 1;
		float newBest =PlayerPrefs.GetFloat ("BestScore");
		print (newBest);
		t.text =""+ (int)newBest;
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID",false);
		RateUsDialog.SetActive (false);
		ExitDialog.SetActive (false);
		MainMenuButtons.SetActive (true);
		// A counter that starts at 1 and rises each time this menu starts. The prompt appears when
		// the counter is 3, 6, 9 and so on, until Like sets AlreadyRated.
		int count = PlayerPrefs.GetInt ("ShowRateDialog",1);

		int rateUs = PlayerPrefs.GetInt ("AlreadyRated");

		if (rateUs == 0 && count % 3 == 0) {
			ShowRateDialog ();
		}
		count++;
		PlayerPrefs.SetInt ("ShowRateDialog", count);
	}

	public void PlayButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		// The Play and Car buttons both open bus selection.
		Application.LoadLevel ("BusSelection");
	}
	public void CarButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel ("BusSelection");
	}

	void Update () 
	{
		// Escape is the Android back key, so it opens the exit dialog instead of quitting at once.
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			ShowExitDialog ();
		}
	}

	public void ShowRateDialog()
	{
		RateUsDialog.SetActive (true);
		MainMenuButtons.SetActive (false);
	}
	public void LikeButtonClicked()
	{
		// Saving AlreadyRated stops the prompt on later visits.
		PlayerPrefs.SetInt ("AlreadyRated", 1);
		
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		RateUsDialog.SetActive (false);
		MainMenuButtons.SetActive (true);
		Application.OpenURL ("market://details?id=com.example.drivinggame");
	}
	public void LaterButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		RateUsDialog.SetActive (false);
		MainMenuButtons.SetActive (true);
	}
	
	public void ShowExitDialog()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
        // A Unity ad is tried first, and the other interstitial is used only when none is ready.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        }
        
		MainMenuButtons.SetActive (false);
		ExitDialog.SetActive (true);
	}
	public void YesButtonClicked()
	{
        GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		// Application.Quit has no effect in the editor.
		Application.Quit ();
	}
	public void NoButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		MainMenuButtons.SetActive (true);
		ExitDialog.SetActive (false);
	}

	public void QuitButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		ShowExitDialog ();
	}

	public void MoreAppsButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
	}

}

/*
 * Buttons on the level-fail screen. The respawn button shows only on frames when a Unity ad is
 * ready. Respawning shows that ad if it is ready and calls RespawnHandlerScript straight away.
 * Restart reloads the current scene, and Home shows an ad and returns to the menu; both set
 * timeScale back to 1, which ShowGameOver had set to 0.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GameFailScript : MonoBehaviour {

	public GameObject RespawnButton;
	void Start ()
	{
	}

	void Update () {
		if (Advertisement.IsReady ()) {
			RespawnButton.SetActive (true);
		} 
		else {
			RespawnButton.SetActive (false);
		}
	}

	public void RestartButtonClicked()
	{
		Time.timeScale = 1;
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel (Application.loadedLevel);
	}

	public void RespawnClick()
	{
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }

        FindObjectOfType<RespawnHandlerScript>().RespawnTargetMovements();
    }

	public void HomeButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        }
        Application.LoadLevel ("MainMenu");
	}

	public void WatchButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
	}
}

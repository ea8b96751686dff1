/*
 * Flags the game paused whenever this dialog turns on; resuming restarts time, clears the flag and
 * hides the dialog.
 */
using UnityEngine;

public class PauseMenuScript : MonoBehaviour {

	public static bool isGamePaused;

	void OnEnable ()
	{
		isGamePaused = true;
	}

	public void ResumeButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		isGamePaused = false;
		gameObject.SetActive (false);
	}
}

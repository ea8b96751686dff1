/*
 * The objective dialog's OK button starts play. It sets timeScale back to 1, shows the control
 * buttons, unpauses vehicle physics and sets isGameStarted so the GameplayScript timer begins
 * counting.
 */
using UnityEngine;

public class ObjectiveDialogScript : MonoBehaviour {

	public GameObject ObjectiveDialog;
	void Start () {
	
	}

	public void ShowObjectiveDialog()
	{
		ObjectiveDialog.SetActive (true);
	}

	public void HideObjectiveDialog()
	{
		ObjectiveDialog.SetActive (false);
	}

	public void OkButtonClicked()
	{
        Time.timeScale = 1;
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		FindObjectOfType<GameplayScript> ().ShowGameButtons ();
		FindObjectOfType<EVP.RigidbodyPause> ().pause = false;
		GameplayScript.isGameStarted = true;
		HideObjectiveDialog ();
	}
}

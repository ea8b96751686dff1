/*
 * Brings a failed run back: finds the active GameplayScript and vehicle camera among the scene's
 * objects, clears the game-complete flag and restarts time, the gameplay sound and the saved bus's
 * physics.
 */
using UnityEngine;

public class RespawnHandlerScript : MonoBehaviour {

	public GameObject [] Bikes;

	/// <summary>
	/// Undoes the game-over freeze of GameplayScript.ShowGameOver and goes on playing.
	/// </summary>
	public void RespawnTargetMovements()
	{
		GameplayScript gameplay = FindObjectOfType<GameplayScript> ();
		gameplay.GameFailDialog.SetActive (false);
		// SelectedBus counts from 1 and means bus 1 when unset, so bus 2 is Bikes [1].
		Bikes [PlayerPrefs.GetInt ("SelectedBus", 1) - 1].GetComponent<Rigidbody> ().isKinematic = false;
		FindObjectOfType<EVP.VehicleCameraController> ().enabled = true;
		GameplayScript.isGameComplete = false;
		gameplay.ShowGameButtons ();
		Time.timeScale = 1;
		GameObject.Find ("GPSound").GetComponent<AudioSource> ().Play ();
	}
}

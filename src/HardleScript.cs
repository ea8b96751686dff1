/*
 * On the first collision with the Player-tagged object while enabled, turns on the selected car's
 * first child, shakes the camera and narrows the view. One second later it hides FireMobile and
 * triggers game over.
 */
using UnityEngine;
using EVP;

public class HardleScript : MonoBehaviour {

	bool check;
	void Start ()
	{
		check = false;
	}

	void OnCollisionEnter(Collision other)
	{
		print("here"+other.gameObject.name);
		if(other.gameObject.tag == "Player" && !check && enabled)
		{
			check = true;
			VehicleManager.selectedcar.transform.GetChild (0).gameObject.SetActive(true);
			FindObjectOfType<CamShakeScript>().DoShake();
			Camera.main.fieldOfView = 30f;
			print("GameOver");
			Invoke("GO",1f);
		}
	}

	private void GO()
	{
		GameObject.Find ("FireMobile").SetActive(false);
		FindObjectOfType<GameplayScript> ().ShowGameOver ();
	}

	
}

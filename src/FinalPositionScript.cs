/*
 * Runs the parking stop at this trigger. While the Player-tagged object stays inside, Update fills
 * parkingImage by deltaTime each frame, which takes about one second. When the image is full,
 * ActivateParking snaps the four buses found under "Cars" onto this marker, freezes them, switches
 * to the parking camera, and 1.5 seconds later starts the first character walking along its
 * spline. Leaving the trigger resets the fill. Once the static PassengerCount reaches 1,
 * completion is shown a single time.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinalPositionScript : MonoBehaviour {

	bool isInParkingPosition;
	bool isReadyTostartParking;
	public Image parkingImage;
	public GameObject MainCamera;
	public GameObject ParkingCamera;
	public GameObject [] Buses;
	public static int PassengerCount;
	bool isPassengerIsInTheBus;
	public GameObject Characters;

	void Start ()
	{
		GameObject cars = GameObject.Find ("Cars");
		// Needs "Cars" to have at least four children and Buses to hold at least four slots.
		for(int i=0; i<4; i++)
		{
			Buses [i] =cars.transform.GetChild (i).gameObject;
		}
		PassengerCount = 0;
		isPassengerIsInTheBus = false;
		isInParkingPosition = false;
		isReadyTostartParking = false;
	}

	void Update () {
	
		if (isInParkingPosition && parkingImage.fillAmount<1 && !isReadyTostartParking) {
			parkingImage.fillAmount += Time.deltaTime;
		} 
		else if (isInParkingPosition && !isReadyTostartParking) {
			ActivateParking ();
		}
		if (PassengerCount == 1 && !isPassengerIsInTheBus) 
		{
			DriveBusAgain ();
		}
	}

	void DriveBusAgain()
	{
		isPassengerIsInTheBus = true;
		FindObjectOfType<GameplayScript> ().ShowGameComplete ();
	}

	void ActivateParking()
    {
		parkingImage.fillAmount = 0;
		isReadyTostartParking = true;

		foreach (GameObject g in Buses) 
		{
			// Keeps each bus's own height and copies only X and Z from this marker.
			g.transform.position = new Vector3 (transform.position.x, g.transform.position.y, transform.position.z);
			g.transform.rotation = transform.rotation;
			g.GetComponent<Rigidbody> ().isKinematic = true;
		}
		MainCamera.SetActive (false);
		ParkingCamera.SetActive (true);
		transform.FindChild ("arrow").gameObject.SetActive(false);
        transform.GetChild(0).gameObject.SetActive(false);
		Invoke ("DoorOpenButtonClicked",1.5f);
	}

	public void DoorOpenButtonClicked()
	{
		Characters.SetActive (true);
		GameObject g = transform.FindChild ("Characters").gameObject;
		g.transform.GetChild(0).GetComponent<SWS.splineMove>().enabled = true;
		g.transform.GetChild(0).GetComponent<Animator> ().SetBool ("walk", true);
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag.Equals ("Player")) 
		{
			isInParkingPosition = true;
			parkingImage.gameObject.SetActive (true);
		}
	}
	void OnTriggerExit(Collider other)
	{
		if (other.tag.Equals ("Player")) 
		{
			isInParkingPosition = false;
			parkingImage.fillAmount = 0;
			parkingImage.gameObject.SetActive (false);
		}
	}
}

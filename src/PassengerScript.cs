using UnityEngine;

public class PassengerScript : MonoBehaviour {

	// A passenger walking into the bus boards it.
	void OnTriggerEnter(Collider other)
	{
		if (other.tag.Equals ("Player")) 
		{
			FinalPositionScript.PassengerCount++;
			gameObject.SetActive (false);
		}
	}
}

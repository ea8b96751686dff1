using UnityEngine;

public class PassengerScript : MonoBehaviour {

	// A passenger walking into the bus boards it.
	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<Collider> ().tag.Equals ("Player")) 
		{
			FinalPositionScript.PassengerCount++;
			gameObject.SetActive (false);
		}
	}
}

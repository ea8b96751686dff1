/*
 * Shows its dialog when an object tagged Player enters this trigger; DialougeBoxFalse hides it
 * again.
 */
using UnityEngine;

public class ChallanPositionScript : MonoBehaviour {

	public GameObject DialougeBox;

	void OnTriggerEnter(Collider other)
	{
		if (other.tag.Equals ("Player")) 
		{
			DialougeBox.SetActive (true);
		}
	}

	public void DialougeBoxFalse()
	{
		DialougeBox.SetActive (false);
	}
}

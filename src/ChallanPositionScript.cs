using UnityEngine;

public class ChallanPositionScript : MonoBehaviour {

	public GameObject DialougeBox;

	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<Collider> ().tag.Equals ("Player")) 
		{
			DialougeBox.SetActive (true);
		}
	}

	public void DialougeBoxFalse()
	{
		DialougeBox.SetActive (false);
	}
}

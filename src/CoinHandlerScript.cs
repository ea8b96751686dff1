using UnityEngine;

public class CoinHandlerScript : MonoBehaviour {

	public static int CoinCount;

	void Start ()
	{
		// CoinCount is static, so it is reset here for each scene load.
		CoinCount = 0;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<Collider> ().tag.Equals ("Player")) 
		{
			CoinCount++;
			gameObject.SetActive (false);
		}
	}
}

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
		if (other.tag.Equals ("Player")) 
		{
			CoinCount++;
			gameObject.SetActive (false);
		}
	}
}

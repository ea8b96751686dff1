/*
 * Environment menu: Back returns to the main menu, and an environment button stores its index in
 * GameConstants before bus selection opens.
 */
using UnityEngine;

public class EnvironmentHandler : MonoBehaviour {

	void Start ()
	{
	}

	void Update () {
	
	}

	public void BackButtonClicked()
	{
		Application.LoadLevel ("MainMenu");
	}
	public void EnvironmentButtonClicked(int index)
	{
		GameConstants.enviormentNo = index;
		Application.LoadLevel ("BusSelection");
	}


}

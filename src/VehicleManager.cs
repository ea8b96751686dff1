using UnityEngine;

public class VehicleManager : MonoBehaviour {

	public GameObject [] Vehicles;
	public static GameObject selectedcar;

	void Start () {
		// The saved "SelectedBus" is 1 to 4 and 1 when unset; only that vehicle is shown.
		int busIndex = PlayerPrefs.GetInt ("SelectedBus", 1);
		for (int i = 0; i < Vehicles.Length; i++)
		{
			Vehicles [i].SetActive (i == busIndex - 1);
		}
		selectedcar = Vehicles [busIndex - 1];
	}
}

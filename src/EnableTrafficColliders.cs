/*
 * Turns on each box collider in trafficCars one second after the scene starts, through a delayed
 * Invoke.
 */
using UnityEngine;

public class EnableTrafficColliders : MonoBehaviour {

	public BoxCollider[] trafficCars;

	void Start () 
	{
		Invoke ("EnableBoxCollidersOfTrafficCars", 1f);
	}

	void Update () {
	
	}

	void EnableBoxCollidersOfTrafficCars()
	{
		foreach(BoxCollider b in trafficCars)
		{
			b.enabled = true;
		}
	}

}

// Stand-in for the EVP vehicle physics package: the members the scripts call, no physics.
using UnityEngine;

namespace EVP {

	public class VehicleCameraController : MonoBehaviour {
		public Transform target;
		public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings ();
	}

	public class SmoothFollowSettings {
		public bool followVelocity = true;
	}

	// Steering from the buttons, or from tilting the device once SetTilt is called.
	public class VehicleStandardInput : MonoBehaviour {
		public bool tilt;
		public void SetTilt () { tilt = true; }
	}

	// Holds the vehicle still while pause is set.
	public class RigidbodyPause : MonoBehaviour {
		public bool pause;
	}
}

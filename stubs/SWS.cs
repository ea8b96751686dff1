// Stand-in for the SWS path-follower package: a splineMove walks its object along a path while enabled.
namespace SWS {

	public class splineMove : UnityEngine.MonoBehaviour {
	}
}

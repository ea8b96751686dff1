// Stand-ins for the ad services, not the services: Unity Ads (UnityEngine.Advertisements) and the
// AdMob plug-in's GoogleMobileAdsDemoScript. No ad network is reached: Initialize makes ads ready, a
// caller may set ready, and each ad shown is printed and counted.
using UnityEngine;

namespace UnityEngine.Advertisements {

	public static class Advertisement {
		public static bool ready;
		public static int shown;

		public static void Initialize (string gameId, bool testMode) { ready = true; }
		public static bool IsReady () { return ready; }
		public static void Show () {
			shown++;
			MonoBehaviour.print ("Unity ad shown");
		}
	}
}

public class GoogleMobileAdsDemoScript : MonoBehaviour {
	public static int shown;

	public void ShowInterstitial () {
		shown++;
		print ("AdMob interstitial shown");
	}
}

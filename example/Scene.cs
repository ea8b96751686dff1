// The objects the game's scenes would hold, named and joined as the scripts look them up: Unity loads
// them from scene files, here the example and the tests build them.
using UnityEngine;
using UnityEngine.UI;
using static Scene;

public static class Scene {

	/// <summary>
	/// Makes a root object holding a T. With active false the object is hidden before T is added,
	/// so T's Awake, OnEnable and Start wait until it is shown.
	/// </summary>
	public static T Make<T> (string name, bool active = true) where T : Component, new () {
		GameObject g = new GameObject (name);
		g.SetActive (active);
		return g.AddComponent<T> ();
	}

	/// <summary>
	/// The new object is parented, so it is hidden whenever the parent is, and GetChild finds
	/// children in the order they were made.
	/// </summary>
	public static GameObject Child (GameObject parent, string name) {
		GameObject g = new GameObject (name);
		g.transform.parent = parent.transform;
		return g;
	}

	public static GameObject Hidden (string name) {
		GameObject g = new GameObject (name);
		g.SetActive (false);
		return g;
	}

	/// <summary>
	/// Loading MainMenu first drops every object and pending job, so nothing of an earlier scene
	/// can be found; the click sound and AdMob object are made before the menu so they exist at its
	/// first frame.
	/// </summary>
	public static MainMenuScriptNew MainMenu () {
		Application.LoadLevel ("MainMenu");
		Make<AudioSource> ("buttonclick");
		Make<GoogleMobileAdsDemoScript> ("AdMob");
		MainMenuScriptNew menu = Make<MainMenuScriptNew> ("MainMenu");
		menu.MainMenuButtons = new GameObject ("Buttons");
		menu.RateUsDialog = new GameObject ("RateUs");
		menu.ExitDialog = new GameObject ("Exit");
		menu.t = Make<Text> ("BestScore");
		// One 0.02 s frame runs each Start before the caller reads the menu.
		Host.Run (0.02f);
		return menu;
	}

	public static FinalPositionScript Parking () {
		FinalPositionScript spot = Make<FinalPositionScript> ("Parking");
		spot.transform.position = new Vector3 (10, 0, 20);
		Child (spot.gameObject, "Marker");
		Child (spot.gameObject, "arrow");
		spot.Characters = Child (spot.gameObject, "Characters");
		// Characters start hidden, so the passenger's scripts wake only when they are shown; its
		// path follower starts disabled.
		spot.Characters.SetActive (false);
		GameObject passenger = Child (spot.Characters, "Passenger");
		passenger.AddComponent<SWS.splineMove> ().enabled = false;
		passenger.AddComponent<Animator> ();
		passenger.AddComponent<PassengerScript> ();
		spot.parkingImage = Make<Image> ("ParkingGauge", false);
		spot.MainCamera = new GameObject ("MainCamera");
		spot.ParkingCamera = Hidden ("ParkingCamera");
		spot.Buses = new GameObject [4];
		return spot;
	}
}

// A level's objects, started with one frame.
public class Level {
	public GameObject [] buses = new GameObject [4];
	public GameObject [] buttons = { new GameObject ("Accelerate"), new GameObject ("Brake"), new GameObject ("Steering") };
	public GameplayScript play;
	public GameFailScript fail;
	public ObjectiveDialogScript objective;
	public EVP.VehicleCameraController cam;
	public EVP.RigidbodyPause pause;

	/// <summary>
	/// levelTime is the countdown in seconds handed to GameplayScript, 120 unless given.
	/// </summary>
	public Level (float levelTime = 120) {
		foreach (string sound in new [] { "buttonclick", "GPSound", "LevelFailsound", "LevelCompleteSound" })
			Make<AudioSource> (sound);
		Make<GoogleMobileAdsDemoScript> ("AdMob");
		Make<EVP.VehicleStandardInput> ("VehicleInput");
		cam = Make<EVP.VehicleCameraController> ("CameraRig");
		pause = Make<EVP.RigidbodyPause> ("VehiclePause");
		// The vehicle starts held still; the tests expect the objective's OK to release it.
		pause.pause = true;
		GameObject cars = new GameObject ("Cars");
		for (int i = 0; i < 4; i++) {
			buses [i] = Child (cars, "Bus" + (i + 1));
			// Player is the tag the trigger scripts test for, so these buses set them off.
			buses [i].tag = "Player";
			buses [i].AddComponent<Rigidbody> ();
			buses [i].AddComponent<BoxCollider> ();
			// Fire is made first, so it is each bus's child 0.
			Child (buses [i], "Fire").SetActive (false);
		}
		// VehicleManager and RespawnHandlerScript get the same array, so SelectedBus minus one
		// names the same bus to both.
		Make<VehicleManager> ("VehicleManager").Vehicles = buses;
		Make<RespawnHandlerScript> ("Respawn").Bikes = buses;
		Make<LevelManagerScript> ("LevelManager");
		play = Make<GameplayScript> ("Gameplay");
		play.LevelTime = levelTime;
		play.GameButtons = buttons;
		play.TimeText = Make<Text> ("TimeText");
		play.metertext = Make<Text> ("MeterText");
		play.bestscoreText = Make<Text> ("BestScoreText");
		play.RewardText = Make<Text> ("RewardText");
		// The fail dialog is made hidden, so its scripts wake only when the game shows it.
		fail = Make<GameFailScript> ("GameFail", false);
		fail.RespawnButton = Child (fail.gameObject, "RespawnButton");
		play.GameFailDialog = fail.gameObject;
		play.GameCompleteDialog = Make<GameCompleteScript> ("GameComplete", false).gameObject;
		play.pausedialouge = Make<PauseMenuScript> ("Pause", false).gameObject;
		objective = Make<ObjectiveDialogScript> ("Objective");
		objective.ObjectiveDialog = objective.gameObject;
		// One 0.02 s frame runs every Start, so VehicleManager shows only the saved bus.
		Host.Run (0.02f);
	}

	/// <summary>
	/// Buses count from 1: Bus (2) gives the collider of buses [1].
	/// </summary>
	public Collider Bus (int number) { return buses [number - 1].GetComponent<Collider> (); }
}

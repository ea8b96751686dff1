using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The scene objects of a level, named and joined as the scripts look them up; started with one frame.
class Level {
	public GameObject [] buses = new GameObject [4];
	public GameObject [] buttons = { new GameObject ("Accelerate"), new GameObject ("Brake"), new GameObject ("Steering") };
	public GameplayScript play;
	public GameFailScript fail;
	public ObjectiveDialogScript objective;
	public EVP.VehicleCameraController cam;
	public EVP.RigidbodyPause pause;

	public Level (float levelTime = 120) {
		foreach (string sound in new [] { "buttonclick", "GPSound", "LevelFailsound", "LevelCompleteSound" })
			GameTests.Make<AudioSource> (sound);
		GameTests.Make<GoogleMobileAdsDemoScript> ("AdMob");
		GameTests.Make<EVP.VehicleStandardInput> ("VehicleInput");
		cam = GameTests.Make<EVP.VehicleCameraController> ("CameraRig");
		pause = GameTests.Make<EVP.RigidbodyPause> ("VehiclePause");
		pause.pause = true;
		GameObject cars = new GameObject ("Cars");
		for (int i = 0; i < 4; i++) {
			buses [i] = GameTests.Child (cars, "Bus" + (i + 1));
			buses [i].tag = "Player";
			buses [i].AddComponent<Rigidbody> ();
			buses [i].AddComponent<BoxCollider> ();
			GameTests.Child (buses [i], "Fire").SetActive (false);
		}
		GameTests.Make<VehicleManager> ("VehicleManager").Vehicles = buses;
		GameTests.Make<RespawnHandlerScript> ("Respawn").Bikes = buses;
		GameTests.Make<LevelManagerScript> ("LevelManager");
		play = GameTests.Make<GameplayScript> ("Gameplay");
		play.LevelTime = levelTime;
		play.GameButtons = buttons;
		play.TimeText = GameTests.Make<Text> ("TimeText");
		play.metertext = GameTests.Make<Text> ("MeterText");
		play.bestscoreText = GameTests.Make<Text> ("BestScoreText");
		play.RewardText = GameTests.Make<Text> ("RewardText");
		fail = GameTests.Make<GameFailScript> ("GameFail", false);
		fail.RespawnButton = GameTests.Child (fail.gameObject, "RespawnButton");
		play.GameFailDialog = fail.gameObject;
		play.GameCompleteDialog = GameTests.Make<GameCompleteScript> ("GameComplete", false).gameObject;
		play.pausedialouge = GameTests.Make<PauseMenuScript> ("Pause", false).gameObject;
		objective = GameTests.Make<ObjectiveDialogScript> ("Objective");
		objective.ObjectiveDialog = objective.gameObject;
		Host.Run (0.02f);
	}

	public Collider Bus (int number) { return buses [number - 1].GetComponent<Collider> (); }
}

public class GameTests {

	public GameTests () {
		Host.Reset ();
	}

	internal static T Make<T> (string name, bool active = true) where T : Component, new () {
		GameObject g = new GameObject (name);
		g.SetActive (active);
		return g.AddComponent<T> ();
	}

	internal static GameObject Child (GameObject parent, string name) {
		GameObject g = new GameObject (name);
		g.transform.parent = parent.transform;
		return g;
	}

	static AudioSource Sound (string name) { return GameObject.Find (name).GetComponent<AudioSource> (); }

	static MainMenuScriptNew Menu () {
		Application.LoadLevel ("MainMenu");
		Make<AudioSource> ("buttonclick");
		Make<GoogleMobileAdsDemoScript> ("AdMob");
		MainMenuScriptNew menu = Make<MainMenuScriptNew> ("MainMenu");
		menu.MainMenuButtons = new GameObject ("Buttons");
		menu.RateUsDialog = new GameObject ("RateUs");
		menu.ExitDialog = new GameObject ("Exit");
		menu.t = Make<Text> ("BestScore");
		Host.Run (0.02f);
		return menu;
	}

	[Fact]
	public void MainMenu_ShowsBestScore_ExitsAndLeadsToBusSelection () {
		PlayerPrefs.SetFloat ("BestScore", 42.7f);
		MainMenuScriptNew menu = Menu ();
		Assert.Equal ("42", menu.t.text);
		Assert.False (menu.RateUsDialog.activeSelf);

		Host.Press (KeyCode.Escape);
		Host.Run (0.02f);
		Assert.True (menu.ExitDialog.activeSelf);
		Assert.False (menu.MainMenuButtons.activeSelf);
		Assert.Equal (1, Advertisement.shown);
		menu.NoButtonClicked ();
		Assert.False (menu.ExitDialog.activeSelf);
		Assert.True (menu.MainMenuButtons.activeSelf);
		menu.QuitButtonClicked ();
		menu.YesButtonClicked ();
		Assert.True (Application.hasQuit);
		menu.MoreAppsButtonClicked ();
		Assert.Contains ("dev?id=", Application.openedURL);
		Assert.True (Sound ("buttonclick").isPlaying);

		menu.PlayButtonClicked ();
		Assert.Equal ("BusSelection", Application.levelAsked);
		Menu ().CarButtonClicked ();
		Assert.Equal ("BusSelection", Application.levelAsked);
	}

	[Fact]
	public void MainMenu_RateDialogEveryThirdVisit_UntilLiked () {
		for (int visit = 1; visit <= 9; visit++) {
			MainMenuScriptNew menu = Menu ();
			Assert.Equal (visit == 3 || visit == 6, menu.RateUsDialog.activeSelf);
			Assert.Equal (!menu.RateUsDialog.activeSelf, menu.MainMenuButtons.activeSelf);
			if (visit == 3)
				menu.LaterButtonClicked ();
			if (visit == 6)
				menu.LikeButtonClicked ();
			Assert.False (menu.RateUsDialog.activeSelf);
			Assert.True (menu.MainMenuButtons.activeSelf);
		}
		Assert.Equal (1, PlayerPrefs.GetInt ("AlreadyRated"));
		Assert.StartsWith ("market://details", Application.openedURL);
	}

	[Fact]
	public void LevelStart_ShowsOnlyTheSavedVehicle () {
		PlayerPrefs.SetInt ("SelectedBus", 2);
		Level level = new Level ();
		Assert.Equal (new [] { false, true, false, false }, level.buses.Select (b => b.activeSelf));
		Assert.Same (level.buses [1], VehicleManager.selectedcar);
	}

	[Fact]
	public void Slideshow_ShowsOneImageAtATime_EverySixSeconds () {
		MainMenuAnimationScript show = Make<MainMenuAnimationScript> ("Slideshow");
		GameObject [] images = { show.img1 = new GameObject ("1"), show.img2 = new GameObject ("2"), show.img3 = new GameObject ("3"), show.img4 = new GameObject ("4") };
		Host.Run (0.04f);
		foreach (int shown in new [] { 0, 1, 2, 3, 0 }) {
			for (int i = 0; i < 4; i++)
				Assert.Equal (i == shown, images [i].activeSelf);
			Host.Run (6);
		}
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using static Scene;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {

	public GameTests () {
		Host.Reset ();
	}

	/// <summary>
	/// Finds the AudioSource on the active object of that name; the call throws if no active object
	/// has that name.
	/// </summary>
	static AudioSource Sound (string name) { return GameObject.Find (name).GetComponent<AudioSource> (); }

	// The states a watched object goes through over this span, each change once.
	static List<string> Watch (float seconds, Func<string> state) {
		List<string> seen = new List<string> ();
		// Each pass runs one 0.01 s frame, so 0.5 s gives 50 frames; a state is recorded only when
		// it differs from the last one recorded, so a sprite shown for three frames appears once.
		for (int frame = 0; frame < seconds * 100; frame++) {
			Host.Run (0.01f, 0.01f);
			if (seen.Count == 0 || seen.Last () != state ())
				seen.Add (state ());
		}
		return seen;
	}

	static GameObject [] Locks () {
		GameObject locks = new GameObject ("Locks");
		// Lock1 to Lock20 under one parent: the twenty lock marks a selection screen is expected
		// to switch.
		return Enumerable.Range (1, 20).Select (i => Child (locks, "Lock" + i)).ToArray ();
	}

	static T SelectionScreen<T> () where T : MonoBehaviour, new () {
		// The click sound, loading image and AdMob object are built before the screen, then one
		// frame runs its Start.
		Make<AudioSource> ("buttonclick");
		Make<Image> ("Loading").enabled = false;
		Make<GoogleMobileAdsDemoScript> ("AdMob");
		T screen = Make<T> ("LevelSelection");
		Host.Run (0.02f);
		return screen;
	}

	static ChallanPositionScript Challan () {
		ChallanPositionScript challan = Make<ChallanPositionScript> ("Challan");
		challan.DialougeBox = Hidden ("ChallanDialog");
		return challan;
	}

	/// <summary>
	/// A stand sits at x equal to its number, so the player's x tells which stand it was put on.
	/// </summary>
	static Transform Stand (float x) {
		Transform stand = new GameObject ("Stand").transform;
		stand.position = new Vector3 (x, 0, 0);
		return stand;
	}

	static ExitCarScript ExitCar (Level level) {
		ExitCarScript exit = Make<ExitCarScript> ("ExitCar");
		exit.playerPos1 = Stand (1);
		exit.playerPos2 = Stand (2);
		exit.playerPos3 = Stand (3);
		exit.playerPos4 = Stand (4);
		exit.carKinematic1 = level.buses [0].GetComponent<Rigidbody> ();
		exit.carKinematic2 = level.buses [1].GetComponent<Rigidbody> ();
		exit.carKinematic3 = level.buses [2].GetComponent<Rigidbody> ();
		exit.carKinematic4 = level.buses [3].GetComponent<Rigidbody> ();
		// The player on foot is hidden until the bus is left; playerCom is the same object, tagged
		// Player and given a collider so triggers see it.
		exit.player = exit.playerCom = Hidden ("Player");
		exit.player.tag = "Player";
		exit.player.AddComponent<BoxCollider> ();
		exit.joystick = Hidden ("Joystick");
		exit.exitCarButton = new GameObject ("ExitCarButton");
		exit.speedmeter = new GameObject ("Speedmeter");
		exit.PlayerAnimator = new GameObject ("PlayerAnimator");
		exit.PlayerAnimator.transform.position = new Vector3 (5, 0, 5);
		// Harry is PlayerAnimator's only child, at (5, 0, 5); the dance test reads it by GetChild
		// (0).
		Child (exit.PlayerAnimator, "Harry");
		exit.FakePoliceMan = Hidden ("FakePoliceMan");
		exit.GPsound = Sound ("GPSound");
		exit.Dancesound = Make<AudioSource> ("DanceSound");
		exit.Dancesound.enabled = false;
		exit.DanceDialog = Hidden ("DanceDialog");
		return exit;
	}

	[Fact]
	public void MainMenu_ShowsBestScore_ExitsAndLeadsToBusSelection () {
		// 42.7 is expected to show as 42, its whole part.
		PlayerPrefs.SetFloat ("BestScore", 42.7f);
		MainMenuScriptNew menu = MainMenu ();
		Assert.Equal ("42", menu.t.text);

		// Escape counts only for the next frame, which is expected to open the exit dialog and
		// show one Unity ad.
		Host.Press (KeyCode.Escape);
		Host.Run (0.02f);
		Assert.True (menu.ExitDialog.activeSelf);
		Assert.False (menu.MainMenuButtons.activeSelf);
		Assert.Equal (1, Advertisement.shown);
		menu.NoButtonClicked ();
		Assert.False (menu.ExitDialog.activeSelf);
		menu.QuitButtonClicked ();
		menu.YesButtonClicked ();
		Assert.True (Application.hasQuit);
		menu.MoreAppsButtonClicked ();
		Assert.Contains ("dev?id=", Application.openedURL);

		menu.PlayButtonClicked ();
		Assert.Equal ("BusSelection", Application.levelAsked);
		// The Play button's scene load emptied the scene, so a new menu is built before trying the
		// car button.
		MainMenu ().CarButtonClicked ();
		Assert.Equal ("BusSelection", Application.levelAsked);
	}

	[Fact]
	public void MainMenu_RateDialogEveryThirdVisit_UntilLiked () {
		// Nine menu visits in one run: the rate dialog is expected on the 3rd and 6th; Later lets
		// it come back, Like on the 6th stops it, so the 9th shows none.
		for (int visit = 1; visit <= 9; visit++) {
			MainMenuScriptNew menu = MainMenu ();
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
		// Bus 2 is the second slot, so only buses [1] is expected active.
		PlayerPrefs.SetInt ("SelectedBus", 2);
		Level level = new Level ();
		Assert.Equal (new [] { false, true, false, false }, level.buses.Select (b => b.activeSelf));
		Assert.Same (level.buses [1], VehicleManager.selectedcar);
	}

	[Fact]
	public void Slideshow_ShowsOneImageAtATime_EverySixSeconds () {
		MainMenuAnimationScript show = Make<MainMenuAnimationScript> ("Slideshow");
		GameObject [] images = { show.img1 = new GameObject ("1"), show.img2 = new GameObject ("2"), show.img3 = new GameObject ("3"), show.img4 = new GameObject ("4") };
		// Two frames start the show; then each 6 s step moves one image on, wrapping from the
		// fourth back to the first.
		Host.Run (0.04f);
		foreach (int shown in new [] { 0, 1, 2, 3, 0 }) {
			for (int i = 0; i < 4; i++)
				Assert.Equal (i == shown, images [i].activeSelf);
			Host.Run (6);
		}
	}

	[Fact]
	public void EnvironmentSelection_KeepsTheChoice () {
		EnvironmentHandler screen = Make<EnvironmentHandler> ("Environment");
		screen.EnvironmentButtonClicked (3);
		Assert.Equal (3, GameConstants.enviormentNo);
		Assert.Equal ("BusSelection", Application.levelAsked);
		screen.BackButtonClicked ();
		Assert.Equal ("MainMenu", Application.levelAsked);
	}

	[Fact]
	public void LevelSelection_LocksLevelsAboveTheUnlocked_AndSavesTheChoice () {
		// With three levels unlocked, Lock4 to Lock20 are expected shown, and opening the screen
		// is expected to set the current level to 3.
		PlayerPrefs.SetInt ("totalLevels0", 3);
		GameObject [] locks = Locks ();
		LevelSelectionScript screen = SelectionScreen<LevelSelectionScript> ();
		Assert.Equal (Enumerable.Range (1, 20).Select (level => level > 3), locks.Select (l => l.activeSelf));
		Assert.Equal (3, PlayerPrefs.GetInt ("CurrentLevel0"));
		// Button 1 is expected to save level 2, so the buttons count from zero.
		screen.LevelButtonClicked (1);
		Assert.Equal (2, PlayerPrefs.GetInt ("CurrentLevel0"));
		Assert.Equal ("BusSelection", Application.levelAsked);
		// Opening BusSelection emptied the scene, so the locks are made again for the second
		// screen.
		Locks ();
		SelectionScreen<LevelSelectionScript> ().BackButtonClicked ();
		Assert.Equal (1, GoogleMobileAdsDemoScript.shown);
		Assert.Equal ("MainMenu", Application.levelAsked);
	}

	[Fact]
	public void ScrollLevelSelection_LeadsToEnvironmentSelection () {
		SelectionScreen<LevelSelectionScriptScroll> ().LevelButtonClicked (4);
		Assert.Equal ("Environment Selection", Application.levelAsked);
		SelectionScreen<LevelSelectionScriptScroll> ().BackButtonClicked ();
		Assert.Equal ("MainMenu", Application.levelAsked);
	}

	[Fact]
	public void LevelSelection_OpensWithAllLevelsUnlocked_AndScrollChoiceIsPlayedOn () {
		// 21 is past the twenty levels, so no lock is expected shown.
		PlayerPrefs.SetInt ("totalLevels0", 21);
		GameObject [] locks = Locks ();
		SelectionScreen<LevelSelectionScript> ();
		Assert.All (locks, l => Assert.False (l.activeSelf));

		PlayerPrefs.SetInt ("SelectedMode", 1);
		SelectionScreen<LevelSelectionScriptScroll> ().LevelButtonClicked (6);
		// Built after the choice, the level's Next is expected to ask for Level8.
		new Level ().play.GameCompleteDialog.GetComponent<GameCompleteScript> ().NextButtonClicked ();
		Assert.Equal ("Level8", Application.levelAsked);
	}

	[Fact]
	public void ObjectiveOk_StartsPlay () {
		Level level = new Level ();
		// Time is stopped first so the check shows that OK restarts it.
		Time.timeScale = 0;
		level.objective.OkButtonClicked ();
		Assert.Equal (1, Time.timeScale);
		// With no saved Controls, accelerate and brake are expected shown and the steering button
		// hidden.
		Assert.Equal (new [] { true, true, false }, level.buttons.Select (b => b.activeSelf));
		Assert.False (level.pause.pause);
		Assert.True (GameplayScript.isGameStarted);
	}

	[Fact]
	public void ObjectiveOk_ShowsTheSavedControls () {
		foreach (int type in new [] { 1, 3 }) {
			// Loading a level empties the previous pass's scene, so each control type gets fresh
			// objects.
			Application.LoadLevel ("Level1");
			PlayerPrefs.SetInt ("Controls", type);
			Level level = new Level ();
			level.objective.OkButtonClicked ();
			// Type 1 is expected to show only the steering button; type 3 shows none and turns
			// tilt steering on.
			Assert.Equal (new [] { false, false, type == 1 }, level.buttons.Select (b => b.activeSelf));
			Assert.Equal (type == 3, Object.FindObjectOfType<EVP.VehicleStandardInput> ().tilt);
		}
	}

	[Fact]
	public void Timer_CountsDown_WithDistanceAndCash () {
		Level level = new Level (126);
		GameplayScript.isscore = true;
		level.objective.OkButtonClicked ();
		// 126 s less 0.5 s leaves 125.5, shown as 2 minutes and 5 seconds.
		Host.Run (0.5f);
		Assert.Equal ("2 : 05", level.play.TimeText.text);
		Assert.Equal ("1", level.play.metertext.text);
		// Cash set during play is expected saved as UserCash within a frame.
		GameplayScript.cash = 70;
		Host.Run (0.02f);
		Assert.Equal (70, PlayerPrefs.GetInt ("UserCash"));
	}

	[Fact]
	public void Timer_RunsOutIntoGameOver_KeepingTheBestScore () {
		PlayerPrefs.SetFloat ("BestScore", 100);
		Level level = new Level (10);
		level.objective.OkButtonClicked ();
		// 10 s less 0.5 s leaves 9.5, shown as 0 : 09.
		Host.Run (0.5f);
		Assert.Equal ("0 : 09", level.play.TimeText.text);
		level.play.Score = 50;
		// At 9.9 s played the fail dialog is still hidden; by 10.1 s it is expected shown.
		Host.Run (9.4f);
		Assert.False (level.fail.gameObject.activeSelf);
		Host.Run (0.2f);
		Assert.True (level.fail.gameObject.activeSelf);
		// Score 50 is saved but the best of 100 stays; a later 150 is expected to replace it.
		Assert.Equal (50, PlayerPrefs.GetFloat ("Score"));
		Assert.Equal (100, PlayerPrefs.GetFloat ("BestScore"));
		Assert.Equal ("100", level.play.bestscoreText.text);
		level.play.Score = 150;
		level.play.ShowGameOver ();
		Assert.Equal (150, PlayerPrefs.GetFloat ("BestScore"));
	}

	[Fact]
	public void GameOver_SavesTheScore_AndFreezesTheLevel () {
		Level level = new Level ();
		level.play.Score = 12.5f;
		level.play.ShowGameOver ();
		// With no best saved, 12.5 becomes the best.
		Assert.Equal (12.5f, PlayerPrefs.GetFloat ("BestScore"));
		Assert.True (level.fail.gameObject.activeSelf);
		// No SelectedBus is saved, so bus 1, buses [0], is the one frozen.
		Assert.True (level.buses [0].GetComponent<Rigidbody> ().isKinematic);
		Assert.False (level.cam.enabled);
		Assert.All (level.buttons, b => Assert.False (b.activeSelf));
		Assert.Equal (0, Time.timeScale);
		Assert.True (Sound ("LevelFailsound").isPlaying);
		Assert.Equal (1, GoogleMobileAdsDemoScript.shown);
	}

	[Fact]
	public void LevelComplete_AddsTheCoins_AndUnlocksTheNextLevel () {
		PlayerPrefs.SetInt ("UserCash", 100);
		PlayerPrefs.SetInt ("totalLevels0", 3);
		PlayerPrefs.SetInt ("CurrentLevel0", 3);
		// Each coin's Start resets CoinCount during the level's first frame, so the 5 set here is
		// gone and one pickup counts 1.
		CoinHandlerScript.CoinCount = 5;
		CoinHandlerScript coin = Make<CoinHandlerScript> ("Coin");
		Make<CoinHandlerScript> ("Coin");
		Level level = new Level ();
		coin.gameObject.SendMessage ("OnTriggerEnter", level.Bus (1));
		Assert.False (coin.gameObject.activeSelf);
		level.play.ShowGameComplete ();
		Assert.Equal ("1", level.play.RewardText.text);
		// One coin adds 1 to the 100 cash, and finishing level 3 with 3 unlocked raises the
		// unlocked count to 4.
		Assert.Equal (101, PlayerPrefs.GetInt ("UserCash"));
		Assert.Equal (4, PlayerPrefs.GetInt ("totalLevels0"));
		Assert.True (level.play.GameCompleteDialog.activeSelf);
		Assert.True (Sound ("LevelCompleteSound").isPlaying);
		Assert.Equal (1, GoogleMobileAdsDemoScript.shown);
	}

	[Fact]
	public void LevelComplete_UnlocksOnlyFromTheHighestLevel_AndEndsAfterTwenty () {
		PlayerPrefs.SetInt ("totalLevels0", 5);
		PlayerPrefs.SetInt ("CurrentLevel0", 2);
		Level level = new Level ();
		level.play.ShowGameComplete ();
		// Level 2 is below the 5 unlocked, so the count stays 5.
		Assert.Equal (5, PlayerPrefs.GetInt ("totalLevels0"));
		// After level 20, Next is expected to go home rather than to a Level21.
		PlayerPrefs.SetInt ("CurrentLevel0", 20);
		level.play.GameCompleteDialog.GetComponent<GameCompleteScript> ().NextButtonClicked ();
		Assert.Equal ("MainMenu", Application.levelAsked);
	}

	[Fact]
	public void Pause_StopsTime_AndResumes () {
		Level level = new Level (60);
		level.objective.OkButtonClicked ();
		level.play.pausebuttonclicked ();
		Assert.Equal (0, Time.timeScale);
		Assert.True (level.play.pausedialouge.activeSelf);
		Assert.True (PauseMenuScript.isGamePaused);
		// The first pause is expected to count one ad call in AdCallNo.
		Assert.Equal (1, PlayerPrefs.GetInt ("AdCallNo"));
		level.play.pausedialouge.GetComponent<PauseMenuScript> ().ResumeButtonClicked ();
		Assert.Equal (1, Time.timeScale);
		Assert.False (level.play.pausedialouge.activeSelf);
		Host.Run (1);
		Assert.Equal ("0 : 58", level.play.TimeText.text);
	}

	[Fact]
	public void Ads_UnityWhenReady_ElseAdMob_PauseEveryOtherTime () {
		foreach (bool ready in new [] { true, false }) {
			// Each pass starts empty; ready is set after the menu's first frame so that value
			// holds for the rest of the pass.
			Host.Reset ();
			MainMenu ();
			Advertisement.ready = ready;
			Object.FindObjectOfType<MainMenuScriptNew> ().QuitButtonClicked ();
			Application.LoadLevel ("Level1");
			Level level = new Level ();
			for (int pause = 0; pause < 3; pause++)
				level.play.pausebuttonclicked ();
			level.play.pausedialouge.GetComponent<PauseMenuScript> ().ResumeButtonClicked ();
			level.fail.HomeButtonClicked ();
			// The quit dialog, three pauses, resume and going home are expected to show four ads
			// in all, each from Unity when ready and from AdMob otherwise.
			Assert.Equal (ready ? 4 : 0, Advertisement.shown);
			Assert.Equal (ready ? 0 : 4, GoogleMobileAdsDemoScript.shown);
		}
	}

	[Fact]
	public void CompleteDialog_NextLevel_OrHome () {
		PlayerPrefs.SetInt ("CurrentLevel0", 4);
		Level level = new Level ();
		// Time is stopped first; Next from level 4 is expected to save 5, ask for Level5 and
		// restart time.
		Time.timeScale = 0;
		level.play.GameCompleteDialog.GetComponent<GameCompleteScript> ().NextButtonClicked ();
		Assert.Equal (5, PlayerPrefs.GetInt ("CurrentLevel0"));
		Assert.Equal ("Level5", Application.levelAsked);
		Assert.Equal (1, Time.timeScale);
		// A new Level stands for the scene the load emptied.
		new Level ().play.GameCompleteDialog.GetComponent<GameCompleteScript> ().HomeButtonClicked ();
		Assert.Equal (1, GoogleMobileAdsDemoScript.shown);
		Assert.Equal ("MainMenu", Application.levelAsked);
	}

	[Fact]
	public void FailDialog_RespawnWhileAnAdIsReady_RestartOrHome () {
		Level level = new Level ();
		level.play.ShowGameOver ();
		// With no ad ready the respawn button is expected hidden, and shown a frame after one
		// becomes ready.
		Host.Run (0.02f);
		Assert.False (level.fail.RespawnButton.activeSelf);
		Advertisement.ready = true;
		Host.Run (0.02f);
		Assert.True (level.fail.RespawnButton.activeSelf);
		level.fail.WatchButtonClicked ();
		Assert.True (Sound ("buttonclick").isPlaying);

		// RespawnClick is expected to show one Unity ad and undo the freeze as
		// RespawnHandlerScript does, as the checks after it trace.
		level.fail.RespawnClick ();
		Assert.Equal (1, Advertisement.shown);
		Assert.False (level.fail.gameObject.activeSelf);
		Assert.False (level.buses [0].GetComponent<Rigidbody> ().isKinematic);
		Assert.True (level.cam.enabled);
		Assert.False (GameplayScript.isGameComplete);
		Assert.Equal (1, Time.timeScale);
		Assert.True (Sound ("GPSound").isPlaying);

		// Restart is expected to reload by index; the stub's LoadLevel turns index 5 into the name
		// "5".
		Application.loadedLevel = 5;
		level.fail.RestartButtonClicked ();
		Assert.Equal ("5", Application.levelAsked);
		new Level ().fail.HomeButtonClicked ();
		Assert.Equal ("MainMenu", Application.levelAsked);
	}

	[Fact]
	public void HurdleHit_ShakesAndZooms_ThenGameOver () {
		PlayerPrefs.SetInt ("SelectedBus", 2);
		// The camera is tagged MainCamera so Camera.main finds it, and carries CamShakeScript for
		// the hurdle to shake.
		Camera camera = Make<Camera> ("Main Camera");
		camera.gameObject.tag = "MainCamera";
		camera.transform.position = new Vector3 (0, 5, -10);
		camera.gameObject.AddComponent<CamShakeScript> ();
		GameObject fire = new GameObject ("FireMobile");
		HardleScript hurdle = Make<HardleScript> ("Hurdle");
		Level level = new Level ();
		HardleScript next = Make<HardleScript> ("Hurdle2");
		// Two hits in a row stand for a bounce.
		for (int bounce = 0; bounce < 2; bounce++)
			hurdle.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = level.buses [1] });
		// The bus's Fire child is expected shown and the camera zoomed to a field of view of 30.
		Assert.True (level.buses [1].transform.GetChild (0).gameObject.activeSelf);
		Assert.Equal (30, camera.fieldOfView);
		// Within 0.1 s the shake moves the camera; by 0.9 s, past its 0.5 s, it is back where it
		// started.
		Host.Run (0.1f);
		Assert.NotEqual (new Vector3 (0, 5, -10), camera.transform.position);
		Host.Run (0.8f);
		Assert.Equal (new Vector3 (0, 5, -10), camera.transform.position);
		// FireMobile is still shown at 0.9 s and hidden by 1.1 s, when the fail dialog is
		// expected.
		Assert.True (fire.activeSelf);
		Host.Run (0.2f);
		Assert.False (fire.activeSelf);
		Assert.True (level.fail.gameObject.activeSelf);
		Host.Run (1.1f);
		level.fail.RespawnClick ();
		// After respawning, a hit on another hurdle is expected not to bring the fail dialog back.
		next.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = level.buses [1] });
		Host.Run (1.1f);
		Assert.False (level.fail.gameObject.activeSelf);
	}

	[Fact]
	public void Parking_FillsTheGauge_SnapsTheBuses_AndBoardsThePassenger () {
		FinalPositionScript spot = Parking ();
		Level level = new Level ();
		// Entering the spot shows the gauge, which is expected half full after 0.5 s.
		spot.gameObject.SendMessage ("OnTriggerEnter", level.Bus (1));
		Assert.True (spot.parkingImage.gameObject.activeSelf);
		Host.Run (0.5f);
		Assert.Equal (0.5f, spot.parkingImage.fillAmount, 2);
		// By 1.1 s every bus is expected snapped onto the spot at (10, 0, 20), with the parking
		// camera on and the arrow hidden.
		Host.Run (0.6f);
		Assert.All (level.buses, b => Assert.Equal (new Vector3 (10, 0, 20), b.transform.position));
		Assert.True (spot.ParkingCamera.activeSelf);
		Assert.False (spot.transform.FindChild ("arrow").gameObject.activeSelf);

		GameObject passenger = spot.Characters.transform.GetChild (0).gameObject;
		// Characters are still hidden 2.5 s after arrival; 0.2 s later the passenger is expected
		// walking on its path.
		Host.Run (1.4f);
		Assert.False (spot.Characters.activeSelf);
		Host.Run (0.2f);
		Assert.True (passenger.GetComponent<SWS.splineMove> ().enabled);
		Assert.True (passenger.GetComponent<Animator> ().GetBool ("walk"));
		// Boarding hides the passenger; 0.1 s later the level is expected complete, with one AdMob
		// ad.
		passenger.SendMessage ("OnTriggerEnter", level.Bus (1));
		Assert.False (passenger.activeSelf);
		Host.Run (0.1f);
		Assert.True (level.play.GameCompleteDialog.activeSelf);
		Assert.Equal (1, GoogleMobileAdsDemoScript.shown);
	}

	[Fact]
	public void Parking_LeavingEmptiesTheGauge () {
		FinalPositionScript spot = Parking ();
		Level level = new Level ();
		spot.gameObject.SendMessage ("OnTriggerEnter", level.Bus (1));
		Host.Run (0.5f);
		// Leaving at 0.5 s empties and hides the gauge; re-entering and waiting 0.7 s is not
		// enough to park, so the fill starts over.
		spot.gameObject.SendMessage ("OnTriggerExit", level.Bus (1));
		Assert.Equal (0, spot.parkingImage.fillAmount);
		Assert.False (spot.parkingImage.gameObject.activeSelf);
		spot.gameObject.SendMessage ("OnTriggerEnter", level.Bus (1));
		Host.Run (0.7f);
		Assert.False (spot.ParkingCamera.activeSelf);
	}

	[Fact]
	public void ExitCar_OnFootToTheTicket_ThenDance () {
		// Bus 3 is saved, so the player is expected at stand 3, (3, 0, 0).
		PlayerPrefs.SetInt ("SelectedBus", 3);
		Level level = new Level ();
		ExitCarScript exit = ExitCar (level);
		ChallanPositionScript challan = Challan ();
		exit.ExitCarClicked ();
		Assert.True (exit.player.activeSelf);
		Assert.Equal (new Vector3 (3, 0, 0), exit.player.transform.position);
		Assert.False (exit.exitCarButton.activeSelf);
		// The camera is expected to follow the player without velocity smoothing, and every bus to
		// stay frozen until CarKinematicFalse.
		Assert.Same (exit.playerCom.transform, level.cam.target);
		Assert.False (level.cam.smoothFollowSettings.followVelocity);
		Assert.All (level.buses, b => Assert.True (b.GetComponent<Rigidbody> ().isKinematic));
		exit.CarKinematicFalse ();
		Assert.All (level.buses, b => Assert.False (b.GetComponent<Rigidbody> ().isKinematic));

		// The player's collider enters the ticket point, opening its dialog.
		challan.gameObject.SendMessage ("OnTriggerEnter", exit.player.GetComponent<Collider> ());
		Assert.True (challan.DialougeBox.activeSelf);
		// OK is expected to close it and disable the gameplay sound; 1.1 s later the dance dialog
		// is expected.
		exit.OkButtonclicked ();
		Assert.False (challan.DialougeBox.activeSelf);
		Assert.False (exit.GPsound.enabled);
		Host.Run (1.1f);
		Assert.True (exit.DanceDialog.activeSelf);

		Transform harry = exit.PlayerAnimator.transform.GetChild (0);
		// Yes is expected to detach Harry within 1.1 s and show the policeman at PlayerAnimator's
		// place.
		exit.DanceDialogYesButtonClicked ();
		Assert.False (exit.DanceDialog.activeSelf);
		Host.Run (1.1f);
		Assert.Null (harry.parent);
		Assert.True (exit.FakePoliceMan.activeSelf);
		Assert.Equal (new Vector3 (5, 0, 5), exit.FakePoliceMan.transform.position);
		// The level is expected complete between 16.7 and 17.1 s after that.
		Host.Run (16.7f);
		Assert.False (level.play.GameCompleteDialog.activeSelf);
		Host.Run (0.4f);
		Assert.True (level.play.GameCompleteDialog.activeSelf);
	}

	[Fact]
	public void ExitCar_StandPointPerBus_AndNoSkipsTheDance () {
		Level level = new Level ();
		ExitCarScript exit = ExitCar (level);
		// Buses 1, 2 and 4 get their stands; bus 5 has none, so the player stays at (9, 9, 9).
		foreach (int bus in new [] { 1, 2, 4, 5 }) {
			PlayerPrefs.SetInt ("SelectedBus", bus);
			exit.player.transform.position = new Vector3 (9, 9, 9);
			exit.ExitCarClicked ();
			Assert.Equal (bus < 5 ? new Vector3 (bus, 0, 0) : new Vector3 (9, 9, 9), exit.player.transform.position);
		}
		// No skips the dance: completion is expected between 1.9 and 2.1 s.
		exit.DanceDialogNoButtonClicked ();
		Host.Run (1.9f);
		Assert.False (level.play.GameCompleteDialog.activeSelf);
		Host.Run (0.2f);
		Assert.True (level.play.GameCompleteDialog.activeSelf);
	}

	[Fact]
	public void OthersThanThePlayer_ChangeNothing () {
		FinalPositionScript spot = Parking ();
		ChallanPositionScript challan = Challan ();
		CoinHandlerScript coin = Make<CoinHandlerScript> ("Coin");
		HardleScript hurdle = Make<HardleScript> ("Hurdle");
		GameObject fire = new GameObject ("FireMobile");
		Level level = new Level ();
		// The traffic car keeps the Untagged tag, so none of these scripts should react: the coin
		// stays, CoinCount stays at the 0 its Start set, and FireMobile stays shown.
		Collider traffic = Make<BoxCollider> ("TrafficCar");
		foreach (GameObject g in new [] { spot.gameObject, challan.gameObject, coin.gameObject })
			g.SendMessage ("OnTriggerEnter", traffic);
		hurdle.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = traffic.gameObject });
		Host.Run (1.5f);
		Assert.False (spot.parkingImage.gameObject.activeSelf);
		Assert.False (challan.DialougeBox.activeSelf);
		Assert.True (coin.gameObject.activeSelf);
		Assert.Equal (0, CoinHandlerScript.CoinCount);
		Assert.True (fire.activeSelf);
		Assert.False (level.fail.gameObject.activeSelf);
	}

	[Fact]
	public void TrafficColliders_ComeOnAfterOneSecond () {
		EnableTrafficColliders traffic = Make<EnableTrafficColliders> ("Traffic");
		traffic.trafficCars = new [] { Make<BoxCollider> ("Car1"), Make<BoxCollider> ("Car2") };
		foreach (BoxCollider car in traffic.trafficCars)
			car.enabled = false;
		// The colliders are expected off at 0.9 s and on by 1.1 s.
		Host.Run (0.9f);
		Assert.All (traffic.trafficCars, car => Assert.False (car.enabled));
		Host.Run (0.2f);
		Assert.All (traffic.trafficCars, car => Assert.True (car.enabled));
	}

	[Fact]
	public void Flame_ShowsFourSprites_ThenHides () {
		FlameAnimation flame = Make<FlameAnimation> ("Flame");
		flame.flame1 = new Sprite { name = "1" };
		flame.flame2 = new Sprite { name = "2" };
		flame.flame3 = new Sprite { name = "3" };
		flame.flame4 = new Sprite { name = "4" };
		flame.Flame = Make<Image> ("FlameImage");
		flame.Flame.enabled = false;
		// "-" marks the image hidden; the expected run is hidden, the four sprites in order,
		// hidden, then the sprites again.
		List<string> seen = Watch (0.5f, () => flame.Flame.enabled ? flame.Flame.sprite.name : "-");
		Assert.Equal (new [] { "-", "1", "2", "3", "4", "-", "1", "2" }, seen.Take (8));
	}

	[Fact]
	public void PoliceLights_FlashBlueTwice_ThenRedTwice () {
		LensFlayerHandlerScript lights = Make<LensFlayerHandlerScript> ("Lights");
		lights.car1BL = Make<LensFlare> ("Blue");
		lights.car1RL = Make<LensFlare> ("Red");
		lights.car1BL.enabled = lights.car1RL.enabled = false;
		// Expected: blue on and off twice, red twice, then blue again; an empty string means both
		// lights off.
		List<string> seen = Watch (1.2f, () => (lights.car1BL.enabled ? "B" : "") + (lights.car1RL.enabled ? "R" : ""));
		Assert.Equal (new [] { "B", "", "B", "", "R", "", "R", "", "B" }, seen.Take (9));
	}
}

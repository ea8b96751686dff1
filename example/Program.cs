// Plays Unity's part for one path through the game: builds the scenes' objects, runs frames and taps
// the buttons, printing what the player would see at each step.
using System;
using UnityEngine;
using static Scene;

PlayerPrefs.SetFloat ("BestScore", 87);
MainMenuScriptNew menu = MainMenu ();
Console.WriteLine ("Main menu, best score " + menu.t.text);
menu.PlayButtonClicked ();

// The bus selection screen saved the second bus and opened the first level.
PlayerPrefs.SetInt ("SelectedBus", 2);
Application.LoadLevel ("Level1");
CoinHandlerScript coin = Make<CoinHandlerScript> ("Coin");
FinalPositionScript spot = Parking ();
Level level = new Level (90);
Collider bus = level.Bus (2);
Console.WriteLine ("Level 1 with " + VehicleManager.selectedcar.name + ", objective shown: " + level.objective.ObjectiveDialog.activeSelf);

level.objective.OkButtonClicked ();
Host.Run (3);
Console.WriteLine ("OK tapped, 3 s later the timer shows " + level.play.TimeText.text);

coin.gameObject.SendMessage ("OnTriggerEnter", bus);
Console.WriteLine ("Coin picked up: coins " + CoinHandlerScript.CoinCount + ", coin shown: " + coin.gameObject.activeSelf);

spot.gameObject.SendMessage ("OnTriggerEnter", bus);
Host.Run (0.5f);
Console.WriteLine ("In the parking spot, gauge " + spot.parkingImage.fillAmount.ToString ("0.00"));
Host.Run (0.6f);
Console.WriteLine ("Parked: " + bus.gameObject.name + " at " + bus.transform.position + ", parking camera on: " + spot.ParkingCamera.activeSelf);

Host.Run (1.5f);
GameObject passenger = spot.Characters.transform.GetChild (0).gameObject;
Console.WriteLine ("Door open, passenger walking: " + passenger.GetComponent<Animator> ().GetBool ("walk"));
passenger.SendMessage ("OnTriggerEnter", bus);
Console.WriteLine ("Passenger boarded: passengers " + FinalPositionScript.PassengerCount);

Host.Run (0.1f);
Console.WriteLine ("Level complete shown: " + level.play.GameCompleteDialog.activeSelf + ", reward " + level.play.RewardText.text
	+ ", cash " + PlayerPrefs.GetInt ("UserCash") + ", levels unlocked " + PlayerPrefs.GetInt ("totalLevels0", 1));
level.play.GameCompleteDialog.GetComponent<GameCompleteScript> ().NextButtonClicked ();
Console.WriteLine ("Next asked for " + Application.levelAsked);

/*
 * Handles leaving the vehicle and the end-of-level sequence. ExitCarClicked hides the driving UI,
 * shows the on-foot player and joystick, points the vehicle camera at playerCom, freezes the four
 * car rigidbodies and moves the player to the exit point for the saved bus number.
 * CarKinematicFalse undoes that freeze. OkButtonclicked closes the ChallanPositionScript dialog,
 * mutes the gameplay sound and shows the dance prompt one second later. Either answer to the
 * prompt schedules Gamecomplete, which asks GameplayScript to show the completion screen.
 */
using UnityEngine;

public class ExitCarScript : MonoBehaviour {

	public Transform playerPos1;
	public Transform playerPos2;
	public Transform playerPos3;
	public Transform playerPos4;
	public GameObject player;
	public GameObject joystick;
	public Rigidbody carKinematic1;
	public Rigidbody carKinematic2;
	public Rigidbody carKinematic3;
    public Rigidbody carKinematic4;
    public GameObject playerCom;
	public GameObject exitCarButton;
	public GameObject PlayerAnimator;
	public RuntimeAnimatorController DancerAnimator;
	public GameObject FakePoliceMan;
	public GameObject MyJoystick;
	public AudioSource GPsound;
	public AudioSource Dancesound;
	public GameObject DanceDialog;
	public GameObject speedmeter;
	void Start ()
	{
	}

	public void ExitCarClicked()
	{  
	    speedmeter.SetActive (false);
		print ("Exit Car button Clicked");
		player.SetActive (true);
		joystick.SetActive (true);
        exitCarButton.SetActive(false);
        FindObjectOfType<EVP.VehicleCameraController>().target = playerCom.transform;
        FindObjectOfType<EVP.VehicleCameraController>().smoothFollowSettings.followVelocity = false;

        FindObjectOfType<GameplayScript>().HideGameButtons();
		carKinematic1.isKinematic = true;
		carKinematic2.isKinematic = true;
		carKinematic3.isKinematic = true;
		carKinematic4.isKinematic = true;

        // Bus numbers outside 1 to 4 leave the player where it already stands; 1 is used when
        // nothing is saved.
        int busIndex = PlayerPrefs.GetInt("SelectedBus",1);

        if (busIndex == 1)
        {
            player.transform.position = playerPos1.position;
        }
        else if (busIndex == 2)
        {
            player.transform.position = playerPos2.position;
        }
        else if(busIndex == 3)
        {
            player.transform.position = playerPos3.position;
        }
        else if (busIndex == 4)
        {
            player.transform.position = playerPos4.position;
        }
	}
	public void CarKinematicFalse()
	{
		carKinematic1.isKinematic = false;
		carKinematic2.isKinematic = false;
		carKinematic3.isKinematic = false;
		carKinematic4.isKinematic = false;
	}

	public void OkButtonclicked()
	{
		FindObjectOfType<ChallanPositionScript>().DialougeBoxFalse();
		GPsound.enabled = false;
		Invoke ("ShowDancingDialog", 1f);
	}

	void ShowDancingDialog()
	{
		DanceDialog.SetActive (true);
	}
	public void DanceDialogYesButtonClicked()
	{
		// Yes waits 18 seconds before completion, which leaves time for the dance; No waits 2
		// seconds.
		InvokeGameCompleteAfterDance ();
		DanceDialog.SetActive (false);
		Invoke ("StartDance", 1f);
	}
	public void DanceDialogNoButtonClicked()
	{
		InvokeGameCompleteWithoutDance ();
		DanceDialog.SetActive (false);
	}

	void StartDance()
	{
		Dancesound.enabled = true;
		// Harry is unparented first so it stays active when PlayerAnimator is deactivated below;
		// FakePoliceMan then appears where PlayerAnimator stood.
		PlayerAnimator.transform.FindChild ("Harry").parent = null;
		FakePoliceMan.SetActive (true);
		FakePoliceMan.transform.position = PlayerAnimator.transform.position;
		PlayerAnimator.SetActive (false);
	}
	public void InvokeGameCompleteAfterDance()
	{
		Invoke ("Gamecomplete", 18f);
	}
	public void InvokeGameCompleteWithoutDance()
	{
		Invoke ("Gamecomplete", 2f);
	}
	public void Gamecomplete()
	{
		FindObjectOfType<GameplayScript> ().ShowGameComplete ();
	}
}

/*
 * Central level controller. Start resets the static flags read by other scripts and loads the
 * timer and the saved cash. Update adds to the distance score while isscore is set, counts the
 * timer down once isGameStarted is true and play is unpaused, and calls ShowGameOver when the
 * timer reaches zero. ShowGameOver and ShowGameComplete both hide the controls, set
 * isGameComplete, stop gameplay audio and freeze time with timeScale 0, which the dialog buttons
 * later undo.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class GameplayScript : MonoBehaviour {

	public GameObject [] GameButtons;
	public static bool isGameStarted;
	public static bool isGameComplete;
	public Text TimeText;
	public float Score;
	public float bestscore;
	public float LevelTime;
	private float currentTime;
	public GameObject GameCompleteDialog;
	public GameObject GameFailDialog;
	public Text RewardText;
	public GameObject pausedialouge;
	public GameObject nitrobutton;
	public GameObject resetbutton;
	public AudioSource nitrobuttonsound;
	public GameObject checkpointparent;
	public Text objectivetext;
	public GameObject finalbanner;
	public Text metertext;
	public Text bestscoreText;
	public static bool isscore;
	public static int cash;
	
	void Awake()
	{
		
	}

	void Start () {
		Score = 0;
		isscore = false;
		isGameStarted = false;
		isGameComplete = false;
		currentTime = LevelTime;
		cash = PlayerPrefs.GetInt ("UserCash");
	}

	public void HideGameButtons()
	{
		foreach (GameObject g in GameButtons) 
		{
			g.SetActive (false);
		}
	}

	public void ShowGameButtons()
	{
		foreach (GameObject g in GameButtons) 
		{
			g.SetActive (true);
		}
			
		// Control type 2, the default, shows buttons 0 and 1. Type 1 shows only button 2. Type 3
		// hides all three and switches input to tilt. Any other value leaves every button shown,
		// and GameButtons needs at least three entries.
		int controlType = PlayerPrefs.GetInt ("Controls",2);
		if (controlType == 2) 
		{
			GameButtons [0].SetActive (true);
			GameButtons [1].SetActive (true);
			GameButtons [2].SetActive (false);
		}

		if (controlType == 1) 
		{
			GameButtons [2].SetActive (true);
			GameButtons [0].SetActive (false);
			GameButtons [1].SetActive (false);
		}

		if (controlType == 3) 
		{
			GameButtons [0].SetActive (false);
			GameButtons [1].SetActive (false);
			GameButtons [2].SetActive (false);
		
			FindObjectOfType<EVP.VehicleStandardInput> ().SetTilt ();

		}
		
	}
	void Update ()
	{
		
		if (isscore) 
		{
			// The score grows by 3 units per second; for example, 10 seconds of scoring gives 30.
			Score += 3 * Time.deltaTime;
		}

		
		metertext.text=""+(int)Score;
			
		PlayerPrefs.SetFloat ("Time", Time.fixedTime);
		// The first branch stops once currentTime is 0 or below. The second branch then calls
		// ShowGameOver, and isGameComplete stops it from firing again or after a completed level.
		if (isGameStarted && currentTime > 0 && !PauseMenuScript.isGamePaused) {
			currentTime -= Time.deltaTime;
			TimeText.text = ToMinuteSeconds (currentTime);
		}
		else if (isGameStarted && !isGameComplete && currentTime <= 0 && !PauseMenuScript.isGamePaused) {
			ShowGameOver ();
		}
        PlayerPrefs.SetInt ("UserCash",cash);
	}

	public void ShowGameOver()
	{
		
		PlayerPrefs.SetFloat ("Score", Score);

		// A tie also updates the best score.
		if (Score >= PlayerPrefs.GetFloat ("BestScore")) {
			PlayerPrefs.SetFloat ("BestScore", Score);
			
		}
		bestscoreText .text=""+(int)PlayerPrefs.GetFloat ("BestScore");

		
		HardleScript[] hurdles =FindObjectsOfType<HardleScript>();
		foreach(HardleScript hurdle in hurdles)
		{
			hurdle.enabled=false;
		}
		GameFailDialog.SetActive (true);
		int busIndex = PlayerPrefs.GetInt ("SelectedBus", 1);
		// Bikes is indexed by the saved bus number minus one; 1 when unset, as the vehicle choice.
		FindObjectOfType<RespawnHandlerScript>().Bikes [busIndex - 1].GetComponent<Rigidbody> ().isKinematic = true;
		FindObjectOfType<EVP.VehicleCameraController> ().enabled = false;
		isGameComplete = true;
		HideGameButtons ();

		Time.timeScale = 0;

		GameObject.Find ("GPSound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("LevelFailsound").GetComponent<AudioSource> ().Play ();
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();

    }

	public void ShowGameComplete()
	{

		int mode = PlayerPrefs.GetInt ("SelectedMode");

		// totalLevels counts unlocked levels. Finishing the newest level unlocks the next one; for
		// example, completing level 3 of 3 stores 4. Replaying an earlier level changes nothing.
		int totalLevels = PlayerPrefs.GetInt ("totalLevels"+mode, 1);
		int currentLevel = PlayerPrefs.GetInt ("CurrentLevel"+mode, 1);
		cash = PlayerPrefs.GetInt ("UserCash");

		// CoinCount is added to the cash read fresh from PlayerPrefs; for example, 100 saved plus
		// 15 coins stores 115.
		cash += CoinHandlerScript.CoinCount;
		RewardText.text = CoinHandlerScript.CoinCount + "";
		PlayerPrefs.SetInt ("UserCash", cash);

		if (currentLevel == totalLevels) 
		{
			totalLevels++;
			PlayerPrefs.SetInt ("totalLevels"+mode, totalLevels);
		}
		isGameComplete = true;
		HideGameButtons ();

		GameCompleteDialog.SetActive (true);

		Time.timeScale = 0;
		
		GameObject.Find ("GPSound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("LevelCompleteSound").GetComponent<AudioSource> ().Play ();
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();

		print (PlayerPrefs.GetFloat ("Time"));
	}

	string ToMinuteSeconds(float time)
	{
		// Converts to whole seconds, then splits them into minutes and zero-padded seconds; for
		// example, 125.7 becomes "2 : 05".
		int min = (int)time / 60;
		int sec = (int)time % 60;
		if (sec < 10) {
			return min+" : 0"+sec;		
		} else {
			return min+" : "+sec;
		}
	}

	public void pausebuttonclicked()
	{
		Time.timeScale = 0;
		// Alternates ad paths by the saved call count. Even counts show a Unity ad, or an
		// interstitial when none is ready. Odd counts invoke another ad method after one second.
		int adCallNo= PlayerPrefs.GetInt ("AdCallNo",0);

		if(adCallNo%2==0)
		{
			print ("Call to unity ad");
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            else
            {
                FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
            }

        }
		else
		{
			print ("Call to chartboost ad");
            Invoke("ShowChartboostAd",1);
		}
		adCallNo++;
		PlayerPrefs.SetInt ("AdCallNo",adCallNo);
		pausedialouge.SetActive (true);
	}
}

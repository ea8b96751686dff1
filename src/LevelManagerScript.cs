using UnityEngine;
using UnityEngine.UI;

public class LevelManagerScript : MonoBehaviour {

	GameObject LevelParent;
	public Text LevelText;
	void Start () {
	
		// Lookup result is kept but unused after Start.
		LevelParent = GameObject.Find ("Levels");
		int selectedLevel = PlayerPrefs.GetInt ("CurrentLevel",1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

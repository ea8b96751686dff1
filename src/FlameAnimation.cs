/*
 * Loops a four-sprite flame flicker on an Image. Each 0.03-second step shows the next sprite, and
 * then the Image is hidden for one step before the coroutine restarts itself, so one cycle takes
 * 0.15 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class FlameAnimation : MonoBehaviour {
	public Sprite flame1;
	public Sprite flame2;
	public Sprite flame3;
	public Sprite flame4;
	public Image Flame;
	float time;
	void Start () {
		time = 0.03f;
		StartCoroutine(Flaming ());
	}

	IEnumerator Flaming()
	{
		yield return new WaitForSeconds (time);
		Flame.enabled = true;
		Flame.sprite = flame1;
		yield return new WaitForSeconds (time);
		Flame.sprite = flame2;
		yield return new WaitForSeconds (time);
		Flame.sprite = flame3;
		yield return new WaitForSeconds (time);
		Flame.sprite = flame4;
		yield return new WaitForSeconds (time);
		Flame.enabled = false;
		StartCoroutine(Flaming ());
	}

	void Update () {
	
	}
}

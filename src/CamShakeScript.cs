/*
 * For shakeTime seconds, moves its object each frame to a random point within shakeAmount of its
 * starting place, then puts it back.
 */
using UnityEngine;
using System.Collections;

public class CamShakeScript : MonoBehaviour {

	public float shakeTime = 0.5f;
	public float shakeAmount = 0.3f;

	public void DoShake()
	{
		StartCoroutine (Shake ());
	}

	IEnumerator Shake()
	{
		Vector3 startPos = transform.position;
		for (float t = 0; t < shakeTime; t += Time.deltaTime)
		{
			transform.position = startPos + Random.insideUnitSphere * shakeAmount;
			yield return null;
		}
		transform.position = startPos;
	}
}

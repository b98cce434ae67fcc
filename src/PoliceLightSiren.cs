/*
 * Alternates blue and red light objects every 0.2 seconds, each coroutine run swapping them and
 * starting the next run.
 */
using UnityEngine;
using System.Collections;

public class PoliceLightSiren : MonoBehaviour {
	public GameObject blueLight;
	public GameObject redLight;
	private float delayTime;
	// Use this for initialization
	void Start () {
		delayTime = 0.2f;
		blueLight.SetActive(true);
		redLight.SetActive(false);
		StartCoroutine("lightShifting");
	}
	
 	IEnumerator lightShifting(){
 		yield return new WaitForSeconds(delayTime);
		// Blue takes red's state before red flips, so exactly one stays lit.
		blueLight.SetActive(redLight.activeSelf);
		redLight.SetActive(!redLight.activeSelf);
		StartCoroutine("lightShifting");
 	}
}

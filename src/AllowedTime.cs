using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class AllowedTime : MonoBehaviour {

	public static float time;
	public GameObject FailDialouge;

	bool incrementTime;
	bool timeUp;
	// Use this for initialization
	void Start () {
		timeUp = false;
	}
	IEnumerator WaitForDelay()
	{
		yield return new WaitForSeconds (2f);

		FailDialouge.SetActive (true);

	}

	// Update is called once per frame
	void Update () {

		time -= Time.deltaTime;

		// timeUp makes this fire only once. Time is clamped to zero, and the fail dialog opens
		// two seconds later.
		if (time <= 0 && !timeUp) {
			timeUp = true;
			time = 0;
			StartCoroutine ("WaitForDelay");
		}
	}



}

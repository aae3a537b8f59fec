using UnityEngine;

public class WeatherFollow : MonoBehaviour {
	public GameObject flow;
	void Start () {
		Invoke ("Flow", 1f);
	}
	
	// Update is called once per frame
	void Update () {
		// The target may be unset until Flow finds it.
		if (flow != null)
			gameObject.transform.position = flow.gameObject.transform.position;


	}

	void Flow () {
		// The object tagged Finish becomes the follow target one second after start.
		flow = GameObject.FindWithTag ("Finish");

	}
}

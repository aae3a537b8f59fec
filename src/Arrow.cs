using UnityEngine;

public class Arrow : MonoBehaviour {
	public Transform ring;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		// The Rings target is looked up again every frame, so the pointer follows a newly tagged
		// ring.
		ring = GameObject.FindWithTag ("Rings").transform;
		transform.LookAt (ring);

	}



}

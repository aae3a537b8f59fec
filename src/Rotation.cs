using UnityEngine;
using DG.Tweening;

public class Rotation : MonoBehaviour {

	float speed=2;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 2 degrees about Y each frame, so the spin speed depends on frame rate.
		transform.Rotate (speed *Vector3.up);
	}
}

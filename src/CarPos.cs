using UnityEngine;
using DG.Tweening;
using UnityStandardAssets.Vehicles.Car;

public class CarPos : MonoBehaviour {

	public GameObject car;
	// Use this for initialization
	void Start () {
		// At start, the car tagged Finish is moved to this spawn point's position and rotation.
		car = GameObject.FindWithTag ("Finish");
		car.transform.position = gameObject.transform.position;
		car.transform.rotation = gameObject.transform.rotation;


	}
	
	// Update is called once per frame
	void Update () {
		
	}


	
}

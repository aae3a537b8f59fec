using UnityEngine;

public class Rotatearound : MonoBehaviour {

    /// <summary>
    /// The negative speed with negative right gives +10 degrees about X per frame, so the spin rate
    /// follows frame rate.
    /// </summary>
    float speed = -10;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(speed * -Vector3.right);
    }
}

using UnityEngine;

public class SecondLast : MonoBehaviour {
    /// <summary>
    /// Static, shared across instances; reset to false in each Start.
    /// </summary>
    public static bool End;


    // Use this for initialization
    void Start () {
        End = false;
    }
	
	// Update is called once per frame
	void Update () {


	}
    private void OnTriggerEnter(Collider other)
    {
        // Entering a Rings trigger sets End.
        if (other.tag == "Rings")
        {
            End = true;
        }

    }
}

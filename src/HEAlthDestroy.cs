using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lowers a health slider by one on each hit from an object tagged Fail, and shows the fail panel
/// once it reaches 1 or less.
/// </summary>
public class HEAlthDestroy : MonoBehaviour {

    public GameObject fail;
    public Slider Health;

    // Use this for initialization
    void Start () {
        // Health starts at 10, so with the <= 1 test below the fail panel appears on the ninth
        // hit.
        Health.value=10;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag=="Fail")
        {
            Health.value = Health.value - 1;
            // The test is <= 1, not <= 0; the slider still shows one unit when the run fails.
            if (Health.value<=1)
            {
                fail.SetActive(true);
            }

            print(2);

        }
    }
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lowers a health slider by one on each hit from an object tagged Fail, and shows the fail panel
/// once it reaches 0.
/// </summary>
public class HEAlthDestroy : MonoBehaviour {

    public GameObject fail;
    public Slider Health;

    // Use this for initialization
    void Start () {
        // Health starts at 10, so the fail panel appears on the tenth hit.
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
            if (Health.value<=0)
            {
                fail.SetActive(true);
            }

            print(2);

        }
    }
}

using UnityEngine;

public class LookAt : MonoBehaviour {

    Transform target;
    Transform trget;

    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // The Rings lookup repeats every frame, so the object turns to face whichever Rings object
        // the search returns at that moment.
        target = GameObject.FindGameObjectWithTag("Rings").transform;
        transform.LookAt(target);
    }
}

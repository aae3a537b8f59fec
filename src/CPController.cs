/*
 * When the Player enters this trigger, the object in next is switched on and this one off, so
 * checkpoints are reached one by one along the next links.
 */
using UnityEngine;


public class CPController : MonoBehaviour {


    bool Once ;

    bool timerRunning;
    float timer;
    public GameObject next;



    // Use this for initialization
    void Start () {
        Once = true;
        timer = 0.35f;
        timerRunning = false;

    }
	
	// Update is called once per frame
	void Update () {

        if (timerRunning) {
            timer -= Time.deltaTime;
        }
        if (timer <= 0) {

            gameObject.SetActive (false);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player") {

               next.SetActive (true);



            // Only the first entry starts the 0.35-second countdown that Update checks.
            if (Once) {
                
                timerRunning = true;

            }

            Once = false;

            gameObject.SetActive (false);


            
        }

    }

}

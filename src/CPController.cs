using UnityEngine;


public class CPController : MonoBehaviour {


    bool Once ;

    bool timerbool;
    float timer;
    public GameObject next;



    // Use this for initialization
    void Start () {
        Once = true;
        timer = 0.35f;
        timerbool = false;

    }
	
	// Update is called once per frame
	void Update () {

        if (timerbool) {
            timer -= Time.deltaTime;
        }
        // After the 0.35 second countdown ends, the checkpoint disables itself.
        if (timer <= 0) {

            gameObject.SetActive (false);
        }
    }

    /// <summary>
    /// When the player touches this checkpoint, the next one switches on and this one switches off,
    /// so checkpoints activate in order.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player") {

               next.SetActive (true);



            if (Once) {
                
                timerbool = true;

            }

            Once = false;

            gameObject.SetActive (false);


            
        }

    }

}

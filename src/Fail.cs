using UnityEngine;

public class Fail : MonoBehaviour {

	public GameObject levelfail;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}



	public void OnCollisionEnter(Collision coll)
	{
		// Hitting a fail-tagged object opens the fail screen and requests the fail ad.
		if (coll.gameObject.tag == "fail")
		{
			

			levelfail.SetActive (true);
			print ("1");
			AdsManager.Instance.FailAd_Heyzapp_Admob_Unity_Applovin_Startapp ();


		}
	}
}

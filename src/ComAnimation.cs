/*
 * On contact with an object tagged Rings, the slider and completion objects are shown, the pause
 * ad call runs and the saved levelnumber rises.
 */
using UnityEngine;
using UnityEngine.UI;


public class ComAnimation : MonoBehaviour {
	public GameObject sliderObj;
	public GameObject complete;
	float inside;
	Slider waiting;




	// Use this for initialization
	void Start () {
		

	}
	
	// Update is called once per frame
	void Update () {
		
	}


	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Rings") {

			sliderObj.SetActive (true);
			complete.SetActive (true);
			AdsManager.Instance.PauseAd_Unity_Heyzapp_admob_applovin_Startapp();

			// Capped at 10: a stored 9 becomes 10, and a stored 10 stays.
			if(PlayerPrefs.GetInt("levelnumber")<10)
			{
				PlayerPrefs.SetInt ("levelnumber", PlayerPrefs.GetInt ("levelnumber")+1);
			}
			else if (PlayerPrefs.GetInt("levelnumber") == 10)
			{
				PlayerPrefs.SetInt ("levelnumber", PlayerPrefs.GetInt ("levelnumber"));
			}
		
		}
	}

}

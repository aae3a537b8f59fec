using UnityEngine;
using UnityEngine.UI;


public class CoinsColletts : MonoBehaviour {

	public static int currentLevelCoins;
	public static int totalCoins;
	public Text currentLevelCounter;
	public GameObject complete;

	// Use this for initialization
	void Start () {
		currentLevelCoins = 0;
		totalCoins = PlayerPrefs.GetInt ("Cash");


	}
	

	// Update is called once per frame
	void Update () {
		// The running total is saved under Cash, which buys cars, every frame.
		PlayerPrefs.SetInt ("Cash", totalCoins);
		currentLevelCounter.text = currentLevelCoins.ToString ();

	}
	void OnTriggerEnter(Collider coin)
	{
		if (coin.gameObject.tag == "coin")
		{
			coin.gameObject.SetActive(false);
			currentLevelCoins++;
			totalCoins++;
		}
		// The level completes when the 50th coin of this level is taken. Then levelnumber goes up by one
		// but never past 10.
		if (coin.gameObject.tag == "coin" && currentLevelCoins == 50 )
		{
			complete.SetActive(true);
			AdsManager.Instance.PauseAd_Unity_Heyzapp_admob_applovin_Startapp();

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

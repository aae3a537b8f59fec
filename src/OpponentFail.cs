using UnityEngine;

public class OpponentFail : MonoBehaviour {

    public GameObject Fail;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Restores normal time before showing the fail panel so the panel and the advert are not left
    /// under a paused time scale.
    /// </summary>
    public void fail()
    {
        Time.timeScale = 1;
        Fail.SetActive(true);
        AdsManager.Instance.FailAd_Heyzapp_Admob_Unity_Applovin_Startapp();


    }
}

/*
 * Drains a fuel bar over time and refills it when the player enters a power trigger. When the bar
 * empties, it pauses the game once, shows the fail panel and asks AdsManager for a fail ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class PETrol : MonoBehaviour {
    public Image HealthBar;
    public GameObject fail;
    public GameObject cane;
    public GameObject mapmarker;
    public static bool stop;

    // Use this for initialization
    void Start()
    {
        
        stop = true;
    }

    // Update is called once per frame
    void Update()
    {

        // A full bar of 1 empties after 100 seconds of scaled game time.
        HealthBar.fillAmount -= 0.01f * Time.deltaTime;
        if (HealthBar.fillAmount <= 0 && stop)
        {
            stop = false;
            Time.timeScale = 0;
            fail.SetActive(true);
            print(5);

            AdsManager.Instance.FailAd_Heyzapp_Admob_Unity_Applovin_Startapp();




        }
    }
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "power")
        {
            HealthBar.fillAmount += 1;
            cane.SetActive(false);
            mapmarker.GetComponent<MapMarker>().enabled = false;
        }

    }
}

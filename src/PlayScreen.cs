/*
 * Runs the main menu. Its public handlers switch panels on and off, record the player's choices in
 * PlayerPrefs, and move ad banners or native ads through the AdsManager singleton. The setup path
 * runs from day or night, to weather, to mode, to controls, to the play panel, to the car carousel
 * and then to level selection. The Scenes scene loads three seconds after a free-mode pick, or ten
 * seconds after Ads. Purchases, cash, unlocked levels, day, weather, controls, bus and level
 * number are all kept as PlayerPrefs keys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayScreen : MonoBehaviour {
    public GameObject MainMenu;
    public GameObject LevelSelection;
    public GameObject Loading;
    public GameObject SettingPanel;
    public GameObject Exit;
    public GameObject weatherselection;
    public GameObject dayandnight;
    public GameObject modeselection;
    public GameObject controlselection;
    public GameObject howtoplay;
    public GameObject Controlselection;
    public GameObject playy;

    /// <summary>
    /// Parallel arrays indexed by CarsIndex 0 to 4. Cars and CarsRange hold one object per car.
    /// NextBack holds back at 0 and next at 1. BuyButtons[i] belongs to car i+1, so car 0 has no
    /// buy button.
    /// </summary>
    public GameObject[] Cars;
    public GameObject[] CarsRange;
    public GameObject[] NextBack;
    public GameObject[] BuyButtons;
    /// <summary>
    /// Locked and ButnInt are paired per level button, and Start unlocks them by locknumber.
    /// </summary>
    public GameObject[] Locked;
    public Button[] ButnInt;
    /// <summary>
    /// Current carousel position from 0 to 4, moved by CarsNext and CarsReverse and read by
    /// SelectedBus.
    /// </summary>
    private int CarsIndex;
    public GameObject SunnnyMode;
    public GameObject RainnMode;
    public GameObject SnowwwMode;
    public GameObject CarSelection;







    // Use this for initialization
    void Start () {
        // AudioListener.pause is global and static, so sound muted with SoundOff is turned back on
        // whenever this menu starts.
        AudioListener.pause = false;

        AdsManager.Instance.ShowSmartBannerAtTop();
        CarsIndex = 0;

        // locknumber only rises: with locknumber 3 and levelnumber 5 it becomes 5. A missing key
        // reads as 0, so a deleted levelnumber never lowers it.
        if (PlayerPrefs.GetInt("locknumber") < PlayerPrefs.GetInt("levelnumber"))
            PlayerPrefs.SetInt("locknumber", PlayerPrefs.GetInt("levelnumber"));
        // When GamePlay.next is set, SelectedBus runs with CarsIndex 0, storing Bus 1 and opening
        // level selection at once.
        if (GamePlay.next == true)
            SelectedBus();

        // Unlocks entries 0 through locknumber minus 2, so locknumber 5 frees four buttons and 0
        // or 1 frees none. Both arrays need at least locknumber minus 1 items.
        for (int i = 0; i < PlayerPrefs.GetInt("locknumber") - 1; i++)
        {
            Locked[i].SetActive(false);
            ButnInt[i].interactable = true;
        }
        // The carousel starts on car 0 with back hidden and next shown, and Mainback rebuilds this
        // same state.
        NextBack[0].SetActive(false);
        NextBack[1].SetActive(true);
        Cars[0].SetActive(true);
        CarsRange[0].SetActive(true);
        CarsIndex = 0;



    }
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Each BuyCarN charges a fixed price from Cash (3000, 3500, 4000 and 5000 for cars 2 to 5),
    /// sets BuyN to 1 and hides that car's button. With 2500 cash, BuyCar2 only starts
    /// NotEnoughCash and changes nothing.
    /// </summary>
    public void BuyCar2()
    {
        if (PlayerPrefs.GetInt("Cash") >= 3000)
        {
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - 3000);
            PlayerPrefs.SetInt("Buy2", 1);
            BuyButtons[0].SetActive(false);

        }
        else
        {
            // StartCoroutine by string finds NotEnoughCash by name, so the method must keep that
            // exact name.
            StartCoroutine("NotEnoughCash");
                 }
    }
    public void BuyCar3()
    {
        if (PlayerPrefs.GetInt("Cash") >= 3500)
        {
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - 3500);
            PlayerPrefs.SetInt("Buy3", 1);
            BuyButtons[1].SetActive(false);
        }
        else
        {
            StartCoroutine("NotEnoughCash");
            
        }
    }

    public void BuyCar4()
    {
        if (PlayerPrefs.GetInt("Cash") >= 4000)
        {
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - 4000);
            PlayerPrefs.SetInt("Buy4", 1);
            BuyButtons[2].SetActive(false);
        }
        else
        {
            StartCoroutine("NotEnoughCash");
              }
    }

    public void BuyCar5()
    {
        if (PlayerPrefs.GetInt("Cash") >= 5000)
        {
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - 5000);

            PlayerPrefs.SetInt("Buy5", 1);

            BuyButtons[3].SetActive(false);
        }
        else
        {
            StartCoroutine("NotEnoughCash");
         }
    }
	/// <summary>
	/// Leaves the main menu for the day or night panel and swaps the banner for a small native ad.
	/// </summary>
	public void Play()
	{
		MainMenu.SetActive(false);
        dayandnight.SetActive(true);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.nativeTopCentersmall();

    }

	public void ExitPanel()
	{
		MainMenu.SetActive(false);
		Exit.SetActive(true);
	}
    /// <summary>
    /// Stores l under freemode and deletes levelnumber, so later reads of levelnumber return 0.
    /// loadLevel then loads the game scene.
    /// </summary>
    public void onFreeStyleClick(int l)
    {
        PlayerPrefs.SetInt("freemode", l);
        PlayerPrefs.DeleteKey("levelnumber");
        AdsManager.Instance.HideBanner();
        StartCoroutine("loadLevel");


	}

    /// <summary>
    /// Returns to the main menu from settings, level select or exit. It first hides every car,
    /// range object and buy button, so only car 0 is visible afterwards with CarsIndex back at 0.
    /// </summary>
    public void Mainback ()
    {
        SettingPanel.SetActive(false);
		LevelSelection.SetActive(false);
		Exit.SetActive(false);

        foreach (GameObject item in Cars)
        {
            item.SetActive(false);
        }
        foreach (GameObject item in CarsRange)
        {
            item.SetActive(false);
        }
        foreach (GameObject item in BuyButtons)
        {
            item.SetActive(false);
        }



        MainMenu.SetActive(true);

        NextBack[0].SetActive(false);
        NextBack[1].SetActive(true);
        Cars[0].SetActive(true);
        CarsRange[0].SetActive(true);
        CarsIndex = 0;

            }

	public void Setting()
	{
		SettingPanel.SetActive(true);
		MainMenu.SetActive(false);
	}

	public void Quit()
	{
		Application.Quit();
	}
	public void yes(){
		Application.Quit ();
	}
	public void No(){
		Exit.SetActive (false);
		MainMenu.SetActive(true);
	}
    /// <summary>
    /// Day stores 1 and night stores 2 under Day. Both then open weather selection and replace the
    /// native ad with a top banner.
    /// </summary>
    public void Day()
    {
        dayandnight.SetActive(false);
        weatherselection.SetActive(true);
        PlayerPrefs.SetInt("Day", 1);
        AdsManager.Instance.NativeTopCenterdestroy();

        AdsManager.Instance.ShowBannerAtTop();
    }
    public void night()
    {
        dayandnight.SetActive(false);
        weatherselection.SetActive(true);
        PlayerPrefs.SetInt("Day", 2);
        AdsManager.Instance.NativeTopCenterdestroy();

        AdsManager.Instance.ShowBannerAtTop();
    }
    /// <summary>
    /// Rainn is 1 for rain, 2 for snow and 0 for sunny.
    /// </summary>
    public void Rain()
    {
        // All three weather handlers move on to mode selection and place the banner at the bottom.
        weatherselection.SetActive(false);
        modeselection.SetActive(true);
        PlayerPrefs.SetInt("Rainn", 1);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowSmartBannerAtBottom();




    }
    public void Snow()
    {
        weatherselection.SetActive(false);
        modeselection.SetActive(true);
        PlayerPrefs.SetInt("Rainn", 2);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowSmartBannerAtBottom();
    }
    public void Sunny()
    {
        weatherselection.SetActive(false);
        modeselection.SetActive(true);
        PlayerPrefs.SetInt("Rainn", 0);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowSmartBannerAtBottom();

    }
    /// <summary>
    /// Mode selection leads to control selection, with the banner moved back to the top.
    /// </summary>
    public void Levels()
    {
        modeselection.SetActive(false);
        controlselection.SetActive(true);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowSmartBannerAtTop();


    }
    /// <summary>
    /// Each Back handler undoes one step of the setup path and restores the ad placement that step
    /// used.
    /// </summary>
    public void BackWeather()
    {
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowSmartBannerAtTop();
        modeselection.SetActive(false);
        weatherselection.SetActive(true);
        
    }
    public void BacDayANdNight()
    {
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.nativeTopCentersmall();
        weatherselection.SetActive(false);
        dayandnight.SetActive(true);
    }
	public void BackMainMenu()
	{
        AdsManager.Instance.NativeTopCenterdestroy();

        AdsManager.Instance.ShowSmartBannerAtTop();
        dayandnight.SetActive(false);
		MainMenu.SetActive(true);
	}

    /// <summary>
    /// Goes from level selection straight to the main menu with a top banner.
    /// </summary>
    public void BackModeSelection()
    {   AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowSmartBannerAtTop();
        MainMenu.SetActive(true);
		LevelSelection.SetActive(false);
	}
    public void BackLevels()
    {
        AdsManager.Instance.HideBanner();
        modeselection.SetActive(true);
        controlselection.SetActive(false);

    }
    public void BackControlSelection()
    {
        AdsManager.Instance.HideBanner();
        controlselection.SetActive(true);
        CarSelection.SetActive(false);
    }




    public void BackMain()
    {
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowSmartBannerAtTop();
        MainMenu.SetActive(true);
		SettingPanel.SetActive(false);
	}
	public void Help()
	{
	howtoplay.SetActive (true);
	MainMenu.SetActive (false);
	}
    /// <summary>
    /// Leaves the play panel for the car carousel and clears both the banner and the native ad.
    /// </summary>
    public void Gotit()
    {
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.NativeTopCenterdestroy();
        CarSelection.SetActive(true);
        playy.SetActive(false);
    }
	public void ok()
	{
		howtoplay.SetActive (false);
		MainMenu.SetActive (true);
	}
    /// <summary>
    /// Hides all cars and range objects and opens level selection without storing Bus; SelectedBus
    /// is the path that records the choice.
    /// </summary>
    public void BusSelected()
    {
        AdsManager.Instance.ShowSmartBannerAtTop();
        
        foreach (GameObject item in Cars)
        {
            item.SetActive(false);
        }
        foreach (GameObject item in CarsRange)
        {
            item.SetActive(false);
        }
        LevelSelection.SetActive(true);

    }
    /// <summary>
    /// Maps carousel index 0 to 4 onto Bus 1 to 5, so index 2 stores Bus 3; any other index leaves
    /// Bus unchanged. It then resets CarsIndex to 0 and opens level selection.
    /// </summary>
    public void SelectedBus()
    {
        if (CarsIndex == 0)
            PlayerPrefs.SetInt("Bus", 1);


        if (CarsIndex == 1)
            PlayerPrefs.SetInt("Bus", 2);


        if (CarsIndex == 2)
            PlayerPrefs.SetInt("Bus", 3);


        if (CarsIndex == 3)
            PlayerPrefs.SetInt("Bus", 4);

        if (CarsIndex == 4)
            PlayerPrefs.SetInt("Bus", 5);
        CarsIndex = 0;

        CarSelection.SetActive(false);
        LevelSelection.SetActive(true);

    }
    /// <summary>
    /// Moves the carousel forward and shows only the buy button for the new car, hidden again if
    /// that car is already bought. Next is hidden at the last index, 4. Cars and CarsRange must be
    /// longer than the new index.
    /// </summary>
    public void CarsNext()
    {
        AdsManager.Instance.ShowSmartBannerAtTop();
        Cars[CarsIndex].SetActive(false);
        CarsRange[CarsIndex].SetActive(false);
        CarsIndex++;

        // Next disappears at the last car; CarsReverse shows it again for any index up to 3.
        if (CarsIndex == 4)
        {
            NextBack[1].SetActive(false);

        }
        if (CarsIndex >= 1)
        {
            NextBack[0].SetActive(true);
        }
        Cars[CarsIndex].SetActive(true);
        CarsRange[CarsIndex].SetActive(true);
        if (CarsIndex == 0)
        {
            BuyButtons[3].SetActive(false);
            BuyButtons[2].SetActive(false);
            BuyButtons[1].SetActive(false);
            BuyButtons[0].SetActive(false);

        }
        // Each branch shows BuyButtons[CarsIndex-1] alone and hides it again when that car's BuyN
        // is 1. At index 2, BuyButtons[1] shows unless Buy3 is 1.
        if (CarsIndex == 1)
        {
            BuyButtons[0].SetActive(true);
            BuyButtons[1].SetActive(false);
            BuyButtons[2].SetActive(false);
            BuyButtons[3].SetActive(false);

            if (PlayerPrefs.GetInt("Buy2") == 1)
            {
                BuyButtons[0].SetActive(false);
            }



        }

        if (CarsIndex ==2)

        {
            BuyButtons[1].SetActive(true);
            BuyButtons[0].SetActive(false);
            BuyButtons[2].SetActive(false);
            BuyButtons[3].SetActive(false);
            if (PlayerPrefs.GetInt("Buy3") == 1)
            {
                BuyButtons[1].SetActive(false);
            }


        }
        if(CarsIndex ==3)

        {
            BuyButtons[2].SetActive(true);
            BuyButtons[1].SetActive(false);
            BuyButtons[0].SetActive(false);
            BuyButtons[3].SetActive(false);

            if (PlayerPrefs.GetInt("Buy4") == 1)
            {
                BuyButtons[2].SetActive(false);
            }


        }
        if (CarsIndex == 4)
        {
            BuyButtons[3].SetActive(true);
            BuyButtons[2].SetActive(false);
            BuyButtons[1].SetActive(false);
            BuyButtons[0].SetActive(false);
            if (PlayerPrefs.GetInt("Buy5") == 1)
            {
                BuyButtons[3].SetActive(false);

            }
        }
    }
    /// <summary>
    /// Steps back one car, the mirror of CarsNext. It hides back at index 0, shows next again and
    /// picks the buy button the same way. At index 0 it would reach -1, so the back button must
    /// stay hidden there.
    /// </summary>
    public void CarsReverse()
    {
        Cars[CarsIndex].SetActive(false);
        CarsRange[CarsIndex].SetActive(false);
        CarsIndex--;

        // At index 0 there is no earlier car, so back is hidden.
        if (CarsIndex == 0)
        {
            NextBack[0].SetActive(false);

        }
        if (CarsIndex <= 3)
        {
            NextBack[1].SetActive(true);
        }  Cars[CarsIndex].SetActive(true);
        CarsRange[CarsIndex].SetActive(true);
        if (CarsIndex == 0)
        {
            BuyButtons[3].SetActive(false);
            BuyButtons[2].SetActive(false);
            BuyButtons[1].SetActive(false);
            BuyButtons[0].SetActive(false);

        }
        if (CarsIndex == 1)
        {
            BuyButtons[0].SetActive(true);
            BuyButtons[1].SetActive(false);
            BuyButtons[2].SetActive(false);
            BuyButtons[3].SetActive(false);

            if (PlayerPrefs.GetInt("Buy2") == 1)
            {
                BuyButtons[0].SetActive(false);
            }



        }

        if (CarsIndex == 2)
        {
            BuyButtons[1].SetActive(true);
            BuyButtons[0].SetActive(false);
            BuyButtons[2].SetActive(false);
            BuyButtons[3].SetActive(false);
            if (PlayerPrefs.GetInt("Buy3") == 1)
            {
                BuyButtons[1].SetActive(false);
            }


        }
        if (CarsIndex == 3)

        {
            BuyButtons[2].SetActive(true);
            BuyButtons[1].SetActive(false);
            BuyButtons[0].SetActive(false);
            BuyButtons[3].SetActive(false);

            if (PlayerPrefs.GetInt("Buy4") == 1)
            {
                BuyButtons[2].SetActive(false);
            }


        }
        if (CarsIndex == 4)
        {
            BuyButtons[3].SetActive(true);
            BuyButtons[2].SetActive(false);
            BuyButtons[1].SetActive(false);
            BuyButtons[0].SetActive(false);
            if (PlayerPrefs.GetInt("Buy5") == 1)
            {
                BuyButtons[3].SetActive(false);

            }
        }

    }



    /// <summary>
    /// Shows the loading panel with a large native ad for three seconds, removes the ad, then loads
    /// the Scenes scene.
    /// </summary>
    IEnumerator loadLevel()
    {

        Loading.SetActive(true);
        AdsManager.Instance.nativeaddLarge();

        yield return new WaitForSeconds(3.0f);
        AdsManager.Instance.Nativealargedestroy();
        SceneManager.LoadScene("Scenes");
    }
    /// <summary>
    /// The pause is global, so all audio stays muted until SoundOn or the next Start of this menu.
    /// </summary>
    public void SoundOff()
    {
        AudioListener.pause = true;
    }
    public void SoundOn()
    {
        AudioListener.pause = false;
    }
    /// <summary>
    /// Controls: tilt 1, steering 2, arrows 3. The settings panel's Tilt, Steering and Buttons below
    /// store the same values.
    /// </summary>
    public void onTiltClick()
    {
        // Each control choice stores its Controls value, then leaves control selection for the
        // play panel.
        playy.SetActive(true);
        controlselection.SetActive(false);
        PlayerPrefs.SetInt("Controls", 1);

    }
    public void onSteeringClick()
    {
        playy.SetActive(true);
        controlselection.SetActive(false);
        PlayerPrefs.SetInt("Controls", 2);
    }
    public void onArrowClick()
    {
        playy.SetActive(true);
        controlselection.SetActive(false);
        PlayerPrefs.SetInt("Controls", 3);
    }
    public void RateUs()
    {
        // These handlers open fixed store pages through Application.OpenURL and change no menu
        // state.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racer.parker");
    }
    public void More()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio&hl=en");
    }

    public void Offline()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.rescue.mission");
    }
    public void Offline1()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.luxury.car.parking");
    }
    public void Offline2()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.drive.offroad");
    }
    public void Offline3()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.car.parking.adventure");
    }
    public void Offline4()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.hospital.car.parking");
    }
    public void Offline5()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.car.carrier.truck");
    }

    /// <summary>
    /// Hides level selection and shows loading. The scene loads ten seconds later through Game2.
    /// </summary>
    public void Ads()
    {
        LevelSelection.SetActive(false);
        AdsManager.Instance.ShowSmartBannerAtTop();
        Loading.SetActive(true);
        // Invoke finds Game2 by its name string, so renaming the method stops the scene load.
        Invoke("Game2", 10);
    }

    void Game2()
    {
        SceneManager.LoadScene("Scenes");
    }

    /// <summary>
    /// MissionOne to MissionTen store levelnumber 1 to 10 and load nothing. When this menu next
    /// starts, locknumber rises to that value if it is higher.
    /// </summary>
    public void MissionOne()
    {
        PlayerPrefs.SetInt("levelnumber", 1);

    }
    public void MissionTwo()
    {
        PlayerPrefs.SetInt("levelnumber", 2);


    }
    public void MissionThree()
    {
        PlayerPrefs.SetInt("levelnumber", 3);




    }
    public void MissionFour()
    {
        PlayerPrefs.SetInt("levelnumber", 4);

    }
    public void MissionFive()
    {
        PlayerPrefs.SetInt("levelnumber", 5);


    }
    public void MissionSix()
    {
        PlayerPrefs.SetInt("levelnumber", 6);



    }
    public void MissionSeven()
    {
        PlayerPrefs.SetInt("levelnumber", 7);


    }
    public void MissionEight()
    {
        PlayerPrefs.SetInt("levelnumber", 8);



    }
    public void MissionNine()
    {
        PlayerPrefs.SetInt("levelnumber", 9);


    }
    public void MissionTen()
    {
        PlayerPrefs.SetInt("levelnumber", 10);


    }
    /// <summary>
    /// Settings-panel control choices store the same Controls values as the setup path, then use
    /// Mainback to return to the menu.
    /// </summary>
    public void Buttons()
    {
        PlayerPrefs.SetInt("Controls", 3);
        Mainback();

    }
    public void Steering()
    {
        PlayerPrefs.SetInt("Controls", 2);
        Mainback();
    }
    public void Tilt()
    {
        PlayerPrefs.SetInt("Controls", 1);
        Mainback();
    }
    /// <summary>
    /// Waits two seconds and has no other effect, so a failed purchase shows no change through this
    /// coroutine.
    /// </summary>
    IEnumerator NotEnoughCash()
    {
        yield return new WaitForSeconds(2f);
        
    }
}

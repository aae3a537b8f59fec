/*
 * Tests the menu scene by clicking PlayScreen's buttons through host commands. Each test checks
 * which panels are shown, which PlayerPrefs keys change and which adverts and URLs are printed.
 * Menu reaches the PlayScreen component on the Menu object, and ButnInt[n] stands for level n + 2.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    static PlayScreen Menu => Obj("Menu").GetComponent<PlayScreen>();

    [Fact]
    public void OpeningTheMenuUnlocksUpToTheLevelReached()
    {
        // Opening the menu copies levelnumber 3 into locknumber. Level 3 becomes unlocked, with
        // Locked3 hidden and ButnInt[1] interactable, while level 4 stays locked.
        PlayerPrefs.SetInt("levelnumber", 3);
        Load("Menu");
        Assert.Equal(3, PlayerPrefs.GetInt("locknumber"));
        Assert.False(Shown("Locked3"));
        Assert.True(Shown("Locked4"));
        Assert.True(Menu.ButnInt[1].interactable);
        Assert.False(Menu.ButnInt[2].interactable);
        Assert.True(Shown("Car1") && Shown("Next") && !Shown("Back") && Shown("MainMenu"));
        Assert.Equal(2, Said("smart banner at the top"));
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void ALowerLevelNumberLeavesLocknumber()
    {
        // locknumber only rises: a lower levelnumber keeps 5.
        PlayerPrefs.SetInt("locknumber", 5);
        PlayerPrefs.SetInt("levelnumber", 2);
        Load("Menu");
        Assert.Equal(5, PlayerPrefs.GetInt("locknumber"));
    }

    [Fact]
    public void NextGoesStraightToLevelSelection()
    {
        // The static flag makes the menu open on level selection with car 1 chosen, stored as Bus
        // = 1.
        GamePlay.next = true;
        Load("Menu");
        Assert.True(Shown("LevelSelection"));
        Assert.Equal(1, PlayerPrefs.GetInt("Bus"));
    }

    [Fact]
    public void TimeOfDay()
    {
        // Day stores 1 and night 2 in "Day"; each back button returns one panel.
        Do("click Play");
        Assert.True(Shown("dayandnight") && !Shown("MainMenu"));
        Assert.Equal(1, Said("small native advert at the top"));
        Do("click night");
        Assert.Equal(2, PlayerPrefs.GetInt("Day"));
        Assert.True(Shown("weatherselection") && !Shown("dayandnight"));
        Do("click BacDayANdNight", "click Day");
        Assert.Equal(1, PlayerPrefs.GetInt("Day"));
        Do("click BacDayANdNight", "click BackMainMenu");
        Assert.True(Shown("MainMenu") && !Shown("dayandnight"));
    }

    [Fact]
    public void WeatherAndSunnyForgetsRain()
    {
        // Rainn stores 2 for snow, 1 for rain and 0 for sunny.
        Do("click Play", "click Day", "click Snow");
        Assert.Equal(2, PlayerPrefs.GetInt("Rainn"));
        Assert.True(Shown("modeselection") && !Shown("weatherselection"));
        Do("click BackWeather", "click Rain");
        Assert.Equal(1, PlayerPrefs.GetInt("Rainn"));
        Do("click BackWeather", "click Sunny");
        Assert.Equal(0, PlayerPrefs.GetInt("Rainn"));
    }

    [Fact]
    public void ModeLevelsAndFreeMode()
    {
        // Free mode stores its argument in freemode and deletes levelnumber. It loads Scenes 3 s
        // after the click: 88 frames, about 2.93 s, are not enough, while 91 frames are.
        PlayerPrefs.SetInt("levelnumber", 4);
        Do("click Levels");
        Assert.True(Shown("controlselection") && !Shown("modeselection"));
        Do("click BackLevels");
        Assert.True(Shown("modeselection") && !Shown("controlselection"));
        Do("click onFreeStyleClick 2");
        Assert.Equal(2, PlayerPrefs.GetInt("freemode"));
        Assert.False(PlayerPrefs.stored.ContainsKey("levelnumber"));
        Assert.True(Shown("Loading"));
        Assert.Equal(1, Said("large native advert"));
        Do("wait 2.9");
        Assert.Equal(0, Said("Scene loaded: Scenes"));
        Do("wait 0.1");
        Assert.Equal(1, Said("Scene loaded: Scenes"));
    }

    [Fact]
    public void ControlsAgreeWithTheSettings()
    {
        // Arrows and Buttons store 3 in Controls, Steering stores 2 and Tilt stores 1.
        Do("click onArrowClick");
        Assert.Equal(3, PlayerPrefs.GetInt("Controls"));
        Assert.True(Shown("playy") && !Shown("controlselection"));
        Do("click Gotit");
        Assert.True(Shown("CarSelection") && !Shown("playy"));
        Do("click onSteeringClick", "click Buttons");
        Assert.Equal(3, PlayerPrefs.GetInt("Controls"));
        Assert.True(Shown("MainMenu"));
        Do("click Steering");
        Assert.Equal(2, PlayerPrefs.GetInt("Controls"));
        Do("click onTiltClick", "click Tilt");
        Assert.Equal(1, PlayerPrefs.GetInt("Controls"));
    }

    [Fact]
    public void CarouselReachesTheFifthCar()
    {
        // With Buy3 set, car 3 shows no buy button; Next hides at car 5 and Back hides at car 1.
        PlayerPrefs.SetInt("Buy3", 1);
        Do("click CarsNext", "click CarsNext");
        Assert.True(Shown("Car3") && !Shown("Car1") && Shown("Next") && Shown("Back"));
        Assert.False(Shown("BuyCar3"));
        Do("click CarsNext", "click CarsNext");
        Assert.True(Shown("Car5") && Shown("BuyCar5") && !Shown("Next"));
        Do("click CarsReverse", "click CarsReverse", "click CarsReverse");
        Assert.True(Shown("Car2") && Shown("BuyCar2") && Shown("Next"));
        Do("click CarsReverse");
        Assert.True(Shown("Car1") && !Shown("Back") && !Shown("BuyCar2"));
    }

    [Fact]
    public void BuyingACarSpendsCash()
    {
        // Car 2 costs 3000, so 3200 leaves 200, and its buy button hides.
        PlayerPrefs.SetInt("Cash", 3200);
        Do("click CarsNext", "click BuyCar2");
        Assert.Equal(200, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(1, PlayerPrefs.GetInt("Buy2"));
        Assert.False(Shown("BuyCar2"));
    }

    [Fact]
    public void TooLittleCashBuysNothing()
    {
        // At 4999, car 5 stays unbought and no cash is spent, even after 2 s.
        PlayerPrefs.SetInt("Cash", 4999);
        Do("click BuyCar5", "wait 2");
        Assert.Equal(4999, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(0, PlayerPrefs.GetInt("Buy5"));
    }

    [Fact]
    public void ChoosingTheCar()
    {
        Do("click Gotit", "click BackControlSelection");
        Assert.True(Shown("controlselection") && !Shown("CarSelection"));
        // Two CarsNext reach car 3, and SelectedBus stores it as Bus = 3.
        Do("click Gotit", "click CarsNext", "click CarsNext", "click SelectedBus");
        Assert.Equal(3, PlayerPrefs.GetInt("Bus"));
        Assert.True(Shown("LevelSelection") && !Shown("CarSelection"));
        Do("click BusSelected");
        Assert.False(Shown("Car1") || Shown("CarRange1"));
    }

    [Fact]
    public void ChoosingALevel()
    {
        // MissionTen and MissionSix store their level numbers; ButnInt[0], which is level 2, stays
        // locked at this progress.
        Do("click SelectedBus", "click MissionTen");
        Assert.Equal(10, PlayerPrefs.GetInt("levelnumber"));
        Do("click MissionSix");
        Assert.Equal(6, PlayerPrefs.GetInt("levelnumber"));
        Assert.False(Menu.ButnInt[0].interactable);
        Do("click BackModeSelection");
        Assert.True(Shown("MainMenu") && !Shown("LevelSelection"));
    }

    [Fact]
    public void StartingTheLevelLoadsScenesAfterTenSeconds()
    {
        // Ads shows Loading and loads Scenes ten seconds later: 298 frames, about 9.93 s, are not
        // enough, while 301 frames are.
        Do("click SelectedBus", "click Ads");
        Assert.True(Shown("Loading") && !Shown("LevelSelection"));
        Do("wait 9.9");
        Assert.Equal(0, Said("Scene loaded: Scenes"));
        Do("wait 0.1");
        Assert.Equal(1, Said("Scene loaded: Scenes"));
        Assert.NotNull(GameObject.FindWithTag("Finish"));
    }

    [Fact]
    public void SettingsAndSound()
    {
        // SoundOff and SoundOn set AudioListener.pause; Mainback from the settings returns the
        // carousel to car 1.
        Do("click Setting");
        Assert.True(Shown("SettingPanel") && !Shown("MainMenu"));
        Do("click BackMain");
        Assert.True(Shown("MainMenu") && !Shown("SettingPanel"));
        Do("click SoundOff");
        Assert.True(AudioListener.pause);
        Do("click SoundOn");
        Assert.False(AudioListener.pause);
        Do("click CarsNext", "click Setting", "click Mainback");
        Assert.True(Shown("Car1") && !Shown("Car2") && !Shown("BuyCar2") && !Shown("Back") && Shown("MainMenu"));
    }

    [Fact]
    public void Help()
    {
        Do("click Help");
        Assert.True(Shown("howtoplay") && !Shown("MainMenu"));
        Do("click ok");
        Assert.True(Shown("MainMenu") && !Shown("howtoplay"));
    }

    [Fact]
    public void Exit()
    {
        // No hides the exit panel and play goes on. Yes and Quit both call Application.Quit, so
        // the flag is reset between them.
        Do("click ExitPanel");
        Assert.True(Shown("Exit") && !Shown("MainMenu"));
        Do("click No");
        Assert.True(Shown("MainMenu") && !Shown("Exit"));
        Assert.False(Application.quitRequested);
        Do("click ExitPanel", "click yes");
        Assert.True(Application.quitRequested);
        Application.quitRequested = false;
        Do("click Quit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void StorePages()
    {
        // Each of the eight buttons opens a Google Play page, and exactly one of them is a
        // developer page.
        Do("click RateUs", "click More", "click Offline", "click Offline1", "click Offline2", "click Offline3", "click Offline4", "click Offline5");
        Assert.Equal(8, Said("Open URL: https://play.google.com/store/apps/"));
        Assert.Equal(1, Said("developer?id="));
    }

    [Fact]
    public void BackKeyQuitsWhenNoExitAdvertIsShown()
    {
        // A second of frames first shows that nothing quits without the key. With no StartApp exit
        // advert shown, releasing Escape quits.
        Do("wait 1");
        Assert.False(Application.quitRequested);
        Do("back");
        Assert.True(Application.quitRequested);
    }
}

/*
 * Tests the level scene through host commands, starting each test from a fresh load of "Scenes".
 * They drive coins, checkpoints, the ring, fuel, hits, the time limit and the moving props, then
 * check shown panels, stored PlayerPrefs and printed adverts. The car is found by its "Finish"
 * tag.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    public LevelTests() => Load("Scenes");

    static GameObject Car => GameObject.FindWithTag("Finish");

    [Fact]
    public void SpawnPutsTheCarOnTheSpawnPoint()
    {
        Assert.Equal(new Vector3(0, 0, 10), Car.transform.position);
        Assert.Equal(90, Car.transform.rotation.eulerAngles.y);
    }

    [Fact]
    public void FiftyCoinsCompleteTheLevelAndBuyACar()
    {
        // The fifty coins add 50 to reach 3000, which is the price of car 2, as
        // BuyingACarSpendsCash shows with 3200 leaving 200.
        PlayerPrefs.SetInt("Cash", 2950);
        Load("Scenes");
        for (int i = 0; i < 49; i++)
            Do("enter coin");
        Assert.Equal("49", Obj("CoinCounter").GetComponent<Text>().text);
        Assert.False(Shown("CompletePanel"));
        Do("enter coin");
        Assert.True(Shown("CompletePanel"));
        Do("enter Checkpoint");
        // The test expects the checkpoint after the fiftieth coin to finish the level: one pause
        // advert, and the level number goes from 0 to 1.
        Assert.Equal(1, Said("pause advert"));
        Assert.Equal(1, PlayerPrefs.GetInt("levelnumber"));
        Assert.Equal(3000, PlayerPrefs.GetInt("Cash"));
        Load("Menu");
        Do("click CarsNext", "click BuyCar2");
        Assert.Equal(1, PlayerPrefs.GetInt("Buy2"));
    }

    [Fact]
    public void TheLevelNumberStopsAtTen()
    {
        // At 10 the ring leaves the level number unchanged, so 10 is the top level.
        PlayerPrefs.SetInt("levelnumber", 10);
        Do("enter Rings");
        Assert.Equal(10, PlayerPrefs.GetInt("levelnumber"));
    }

    [Fact]
    public void ReachingTheRingCompletesTheLevel()
    {
        PlayerPrefs.SetInt("levelnumber", 4);
        Do("enter Rings");
        Assert.True(Shown("CompletePanel") && Shown("Slider"));
        Assert.Equal(1, Said("pause advert"));
        Assert.Equal(5, PlayerPrefs.GetInt("levelnumber"));
        Assert.True(SecondLast.End);
    }

    [Fact]
    public void CheckpointsSwitchOnInOrder()
    {
        Do("enter Checkpoint");
        Assert.True(!Shown("Checkpoint1") && Shown("Checkpoint2") && !Shown("Checkpoint3"));
        Do("enter Checkpoint");
        Assert.True(!Shown("Checkpoint2") && Shown("Checkpoint3"));
    }

    [Fact]
    public void FuelDrainsAndFailsOnce()
    {
        // A long time limit keeps the timer from failing first. Fuel is half gone after 50 s, so a
        // full tank lasts 100 s.
        AllowedTime.time = 1000;
        var fuel = Obj("Fuel").GetComponent<Image>();
        Do("wait 50");
        Assert.InRange(fuel.fillAmount, 0.49f, 0.51f);
        // Past 100 s the fuel fails the level and stops time. With the panel hidden and time
        // restarted, another second must not fail again, and the fail advert stays at one.
        Do("wait 50.1");
        Assert.True(Shown("FailPanel"));
        Assert.Equal(0, Time.timeScale);
        Obj("FailPanel").SetActive(false);
        Time.timeScale = 1;
        Do("wait 1");
        Assert.False(Shown("FailPanel"));
        Assert.Equal(1, Said("fail advert"));
    }

    [Fact]
    public void OnlyThePowerPickupRefillsAndHidesTheCan()
    {
        // Waiting, coins and checkpoints must not refill fuel; only the power-tagged can does,
        // filling to 1 and hiding the can and its marker.
        Do("wait 10", "enter coin", "enter Checkpoint");
        Assert.True(Shown("FuelCan"));
        Assert.True(Obj("FuelMarker").GetComponent<MapMarker>().enabled);
        Do("enter power");
        Assert.Equal(1, Obj("Fuel").GetComponent<Image>().fillAmount, 3);
        Assert.False(Shown("FuelCan"));
        Assert.False(Obj("FuelMarker").GetComponent<MapMarker>().enabled);
    }

    [Fact]
    public void TheTenthHitFails()
    {
        // Health starts at 10, so nine hits leave it above zero.
        for (int i = 0; i < 9; i++)
            Do("hit Fail");
        Assert.False(Shown("FailPanel"));
        Do("hit Fail");
        Assert.True(Shown("FailPanel"));
        Assert.Equal(0, Obj("Health").GetComponent<Slider>().value);
    }

    [Fact]
    public void CrashFails()
    {
        Do("hit fail");
        Assert.True(Shown("FailPanel"));
        Assert.Equal(1, Said("fail advert"));
    }

    [Fact]
    public void OpponentWinsFails()
    {
        // The opponent's win sets time scale back to 1, even from 0, when it shows the panel.
        Time.timeScale = 0;
        Do("click fail");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("FailPanel"));
        Assert.Equal(1, Said("fail advert"));
    }

    [Fact]
    public void TimeLimitFailsOnceTwoSecondsAfterZero()
    {
        // With one second left, the panel appears between 2.9 and 3.1 s, two seconds after time
        // runs out, and only once.
        AllowedTime.time = 1;
        Do("wait 2.9");
        Assert.False(Shown("FailPanel"));
        Do("wait 0.2");
        Assert.True(Shown("FailPanel"));
        Obj("FailPanel").SetActive(false);
        Do("wait 3");
        Assert.False(Shown("FailPanel"));
    }

    [Fact]
    public void PointersTurnTowardTheRing()
    {
        // A ring due east of the origin gives a yaw of 90 through LookAt's Atan2(dx, dz) =
        // Atan2(10, 0).
        Obj("Ring").transform.position = new Vector3(10, 0, 0);
        Do("wait 0.1");
        Assert.Equal(90, Obj("Arrow").transform.rotation.eulerAngles.y, 3);
        Assert.Equal(90, Obj("RingMarker").transform.rotation.eulerAngles.y, 3);
    }

    [Fact]
    public void RainFollowsTheCar()
    {
        Do("drive 5 0 7", "wait 1");
        Assert.Equal(new Vector3(5, 0, 7), Obj("Rain").transform.position);
    }

    [Fact]
    public void PropsSpin()
    {
        // In 0.1 s, which is 3 frames, a coin turns 6 degrees about y and the windmill 30 about x,
        // that is 60 and 300 degrees a second.
        float coin = Obj("Coin1").transform.rotation.eulerAngles.y, mill = Obj("Windmill").transform.rotation.eulerAngles.x;
        Do("wait 0.1");
        Assert.Equal((coin + 6) % 360, Obj("Coin1").transform.rotation.eulerAngles.y, 3);
        Assert.Equal((mill + 30) % 360, Obj("Windmill").transform.rotation.eulerAngles.x, 3);
    }
}

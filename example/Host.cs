// The host example: does Unity's part for the scripts in src/. It builds the menu and the level
// "Scenes" from the real script classes, wired as the scenes wire them, with plain objects as blank
// placeholders, runs the frames through the engine stand-in and reads the player's actions as
// typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Seconds per frame, so each frame adds 1/30 s to the engine clock at time scale 1; "wait 2"
    /// runs Math.Round(2 / Step) = 60 frames.
    /// </summary>
    public const float Step = 1 / 30f;
    /// <summary>
    /// Seconds the level allows, handed to AllowedTime each time the level scene is built.
    /// </summary>
    public const float LevelTime = 120;

    /// <summary>
    /// Reads one command a line and runs it until the game calls Application.Quit or input ends,
    /// when ReadLine returns null.
    /// </summary>
    public static void Main()
    {
        Start();
        for (string line; !Application.quitRequested && (line = Console.ReadLine()) != null;)
        {
            // Redirected input is not echoed by the console, so the command is printed to keep
            // each reply next to the command that caused it.
            if (Console.IsInputRedirected)
                Console.WriteLine("> " + line);
            Run(line);
        }
    }

    /// <summary>
    /// Registers both scene builders and loads the menu at once, since no frame is running and
    /// LoadScene does not wait. It then runs one frame so the menu's scripts get their Start call
    /// before the first command.
    /// </summary>
    public static void Start()
    {
        SceneManager.Register("Menu", BuildMenu);
        SceneManager.Register("Scenes", BuildLevel);
        SceneManager.LoadScene("Menu");
        Engine.Frame(Step);
    }

    /// <summary>
    /// A tagged object also gets a Collider, because Meet passes the colliders of tagged objects as
    /// the argument of trigger messages.
    /// </summary>
    static GameObject Make(string name, bool shown = true, string tag = null)
    {
        var o = new GameObject(name);
        o.SetActive(shown);
        if (tag != null)
        {
            o.tag = tag;
            o.AddComponent<Collider>();
        }
        return o;
    }

    /// <summary>
    /// Names count up from first: Many("Locked", 2, 9, true) makes Locked2 to Locked10, shown; the
    /// default leaves them hidden.
    /// </summary>
    static GameObject[] Many(string name, int first, int count, bool shown = false) =>
        Enumerable.Range(first, count).Select(i => Make(name + i, shown)).ToArray();

    static void BuildMenu()
    {
        var menu = Make("Menu").AddComponent<PlayScreen>();
        // Every public GameObject field of PlayScreen gets its own object named after the field,
        // so commands and tests refer to panels by field name; only MainMenu starts shown.
        foreach (var field in typeof(PlayScreen).GetFields().Where(f => f.FieldType == typeof(GameObject)))
            field.SetValue(menu, Make(field.Name, field.Name == "MainMenu"));
        menu.Cars = Many("Car", 1, 5);
        menu.CarsRange = Many("CarRange", 1, 5);
        // Index 0 is Back and index 1 is Next; both start hidden.
        menu.NextBack = new[] { Make("Back", false), Make("Next", false) };
        // These are BuyCar2 to BuyCar5; the first car has no buy button.
        menu.BuyButtons = Many("BuyCar", 2, 4);
        menu.Locked = Many("Locked", 2, 9, true);
        // ButnInt[0] is Level2, so ButnInt[n] stands for level n + 2; the buttons sit on hidden
        // objects that are then shown and made not interactable.
        menu.ButnInt = Many("Level", 2, 9).Select(o => o.AddComponent<Button>()).ToArray();
        foreach (var button in menu.ButnInt)
        {
            button.interactable = false;
            button.gameObject.SetActive(true);
        }
        Make("BackPlugin").AddComponent<StartAppBackPlugin>();
    }

    static void BuildLevel()
    {
        // In the tests, ten "hit Fail" commands bring Health from 10 to 0; Fuel's fill starts full
        // at 1.
        var counter = Make("CoinCounter").AddComponent<Text>();
        var health = Make("Health").AddComponent<Slider>();
        health.value = 10;
        var fuel = Make("Fuel").AddComponent<Image>();
        var complete = Make("CompletePanel", false);
        var failPanel = Make("FailPanel", false);

        // The car carries the tag "Finish", by which Drive, Meet and the tests find it, and every
        // car script sits on it so one SendMessage reaches them all.
        var car = Make("Car", tag: "Finish");
        // This Player-tagged object supplies the collider that the other side of a trigger
        // receives as the car's.
        Make("CarBody", tag: "Player");
        var coins = car.AddComponent<CoinsColletts>();
        coins.currentLevelCounter = counter;
        coins.complete = complete;
        var ring = car.AddComponent<ComAnimation>();
        ring.sliderObj = Make("Slider", false);
        ring.complete = complete;
        car.AddComponent<Fail>().levelfail = failPanel;
        var hits = car.AddComponent<HEAlthDestroy>();
        hits.fail = failPanel;
        hits.Health = health;
        var petrol = car.AddComponent<PETrol>();
        petrol.HealthBar = fuel;
        petrol.fail = failPanel;
        petrol.cane = Make("FuelCan", tag: "power");
        petrol.mapmarker = Make("FuelMarker");
        petrol.mapmarker.AddComponent<MapMarker>();
        car.AddComponent<SecondLast>();

        // The level test expects the car to end up here, at (0, 0, 10) with a yaw of 90.
        var spawn = Make("SpawnPoint");
        spawn.transform.position = new Vector3(0, 0, 10);
        spawn.transform.rotation = Quaternion.Euler(0, 90, 0);
        spawn.AddComponent<CarPos>();

        var goal = Make("Ring", tag: "Rings");
        goal.transform.position = new Vector3(0, 0, 100);
        // Builds the chain backward: Checkpoint3 leads to the Ring, 2 to 3 and 1 to 2. Only
        // Checkpoint1 starts shown, and since all share one tag, "enter Checkpoint" reaches the
        // first shown one.
        var next = goal;
        for (int i = 3; i >= 1; i--)
        {
            var checkpoint = Make("Checkpoint" + i, i == 1, "Checkpoint");
            checkpoint.AddComponent<CPController>().next = next;
            next = checkpoint;
        }
        // Fifty coins sit at z 11 to 60, all tagged "coin"; "enter coin" meets the first one still
        // shown.
        for (int i = 1; i <= 50; i++)
        {
            var coin = Make("Coin" + i, tag: "coin");
            coin.transform.position = new Vector3(0, 0, 10 + i);
            coin.AddComponent<Rotation>();
        }
        Make("Arrow").AddComponent<Arrow>();
        Make("RingMarker").AddComponent<LookAt>();
        Make("Rain").AddComponent<WeatherFollow>().flow = car;
        Make("Windmill").AddComponent<Rotatearound>();
        // The two tags differ only in case: in the tests one "hit fail" fails the level at once,
        // while "hit Fail" costs health.
        Make("Barrier", tag: "fail");
        Make("Cone", tag: "Fail");
        Make("Timer").AddComponent<AllowedTime>().FailDialouge = failPanel;
        // AllowedTime.time is static and keeps its value across scene loads, so it is set after
        // each build.
        AllowedTime.time = LevelTime;
        Make("Opponent").AddComponent<OpponentFail>().Fail = failPanel;
        Make("BackPlugin").AddComponent<StartAppBackPlugin>();
    }

    /// <summary>
    /// Splits the command on spaces and ignores blank lines. Each command except wait, show and an
    /// unknown one is followed by one frame, so its effects, such as a pending scene load or a
    /// newly shown script's Start, take place.
    /// </summary>
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        try
        {
            switch (words[0])
            {
                // Numbers after the method name become int arguments: "click onFreeStyleClick 2"
                // calls that method with 2.
                case "click": Click(words[1], words.Skip(2).Select(w => (object)int.Parse(w)).ToArray()); break;
                case "wait":
                    // Runs the nearest whole number of frames: "wait 0.1" gives Math.Round(0.1 ×
                    // 30) = 3 and "wait 2.9" gives 87.
                    for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Step); i > 0; i--)
                        Engine.Frame(Step);
                    return;
                case "drive": Drive(words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray()); break;
                case "enter": Meet(words[1], "OnTriggerEnter"); break;
                case "hit": Meet(words[1], "OnCollisionEnter"); break;
                // GetKeyUp answers true for Escape during the next frame, which is the one run
                // after the switch.
                case "back": Input.Release(KeyCode.Escape); break;
                case "show": Show(); return;
                default: Console.WriteLine("Unknown command: " + words[0]); return;
            }
            Engine.Frame(Step);
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is TargetParameterCountException || e is ArgumentException)
        {
            Console.WriteLine($"Cannot do '{line}': {e.Message}");
        }
    }

    // A button press: the public method of that name on the first shown script that has it.
    static void Click(string method, object[] args)
    {
        // Searches shown objects in scene order; DeclaredOnly keeps inherited methods such as
        // Invoke or print from counting as buttons.
        var script = Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>())
            .FirstOrDefault(s => s.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
        if (script == null)
            Console.WriteLine("No script here has a button " + method);
        else
            Engine.Call(script, method, args);
    }

    /// <summary>
    /// Returns the first shown object with the tag, or null after saying so.
    /// </summary>
    static GameObject Find(string tag)
    {
        var found = GameObject.FindWithTag(tag);
        if (found == null)
            Console.WriteLine("Nothing tagged " + tag + " is shown here");
        return found;
    }

    // The car's controller is an engine asset, so the car is put where it is told.
    static void Drive(float[] xyz)
    {
        // Three numbers are needed; with fewer, xyz[2] throws and Run reports it.
        var car = Find("Finish");
        if (car != null)
            car.transform.position = new Vector3(xyz[0], xyz[1], xyz[2]);
    }

    // The car meets a trigger (both sides are told) or collides with an object (the car's scripts are told).
    static void Meet(string tag, string message)
    {
        var car = Find("Finish");
        var other = Find(tag);
        // Find has already printed which side is missing.
        if (car == null || other == null)
            return;
        if (message == "OnCollisionEnter")
        {
            // A collision reaches only the car's scripts, carrying the other object.
            car.SendMessage(message, new Collision(other));
            return;
        }
        // A trigger tells the car's scripts about the other object's collider and the other's
        // scripts about the Player object's collider.
        car.SendMessage(message, other.GetComponent<Collider>());
        other.SendMessage(message, Find("Player").GetComponent<Collider>());
    }

    static void Show()
    {
        // Lists each shown object with its tag, place and angles, plus the value of any text,
        // slider, image fill or button it carries.
        foreach (var o in Engine.objects.Where(o => o.activeSelf))
        {
            var line = $"{o.name} [{o.tag}] at {o.transform.position} turned {o.transform.rotation}";
            if (o.GetComponent<Text>() is Text text)
                line += $" text \"{text.text}\"";
            if (o.GetComponent<Slider>() is Slider slider)
                line += $" value {slider.value}";
            if (o.GetComponent<Image>() is Image image)
                line += $" fill {image.fillAmount:0.###}";
            if (o.GetComponent<Button>() is Button button)
                line += button.interactable ? " interactable" : " not interactable";
            Console.WriteLine(line);
        }
        // PlayerPrefs are kept in a sorted dictionary, so keys print in order.
        Console.WriteLine("PlayerPrefs: " + string.Join(", ", PlayerPrefs.stored.Select(p => $"{p.Key}={p.Value}")));
        Console.WriteLine($"Time scale {Time.timeScale}, sound {(AudioListener.pause ? "off" : "on")}");
    }
}

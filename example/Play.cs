// The console host: it builds the objects each Unity scene holds, runs frames and passes the
// player's input on, as the engine would. No game rule lives here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives one run of the game from text: the constructor gives each scene name a builder that
/// creates and wires that scene's objects, and Run turns each command into engine calls and frames.
/// </summary>
public class Play
{
    /// <summary>
    /// Length of each simulated frame in seconds, so "wait 1" runs 50 frames.
    /// </summary>
    const float FrameTime = 0.02f;
    /// <summary>
    /// Every object made by Panel, kept so Screen can list the active ones under "up:"; it is
    /// static, so each new Play clears it.
    /// </summary>
    static readonly List<GameObject> panels = new List<GameObject>();

    /// <summary>A new start of the game at that scene, PlayerPrefs read back from disk.</summary>
    public Play(string scene = "Splash")
    {
        Engine.Reset();
        panels.Clear();
        // These scenes build nothing, but registering them keeps a load from being logged as not
        // in the build and lets Engine.Load list them as loaded.
        foreach (string empty in new[] { "Main_Menu", "LevelSelection", "Character_Selector", "NativeAdScene" })
            Engine.Scenes[empty] = () => { };
        Engine.Scenes["Splash"] = () => { new GameObject("Splash").AddComponent<Splash>(); Ads(); };
        Engine.Scenes["Test"] = () => { new GameObject("admobdemo").AddComponent<admobdemo>(); Ads(); };
        Engine.Scenes["City"] = City;
        Engine.Scenes["ModeSelection"] = ModeSelection;
        Engine.Scenes["GamePlay"] = () => Game("GamePlay");
        Engine.Scenes["FreeMode"] = () => Game("FreeMode");
        SceneManager.LoadScene(scene);
        // This frame gives each live script built by then its Start call before Main prints the
        // first screen.
        Engine.Frame(FrameTime);
    }

    public static void Main(string[] args)
    {
        var play = new Play(args.Length > 0 ? args[0] : "Splash");
        Console.Write(Screen());
        string line;
        // Blank lines are skipped, and each other line is echoed after "> " ahead of its output
        // and screen; PlayerPrefs are saved once input ends.
        while ((line = Console.ReadLine()) != null)
            if (line.Trim() != "") Console.Write("> " + line + "\n" + play.Run(line));
        play.Quit();
    }

    /// <summary>Runs one command and returns what it printed and the screen after it.</summary>
    public string Run(string command)
    {
        // Console output is captured while the command runs, so script exceptions that
        // Engine.Invoke writes to Console come back in the returned text; the finally restores the
        // real console even if the command throws.
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { Do(command.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
        finally { Console.SetOut(console); }
        return output + Screen();
    }

    /// <summary>Saves PlayerPrefs, as Unity does on quit.</summary>
    public void Quit() => PlayerPrefs.Save();

    /// <summary>
    /// Each recognised command ends with exactly one frame; wait runs its own frames and returns,
    /// and the help text runs none.
    /// </summary>
    static void Do(string[] words)
    {
        GameObject target = words.Length > 1 ? Find(words[1]) : null;
        switch (words[0])
        {
            // wait S runs round(S / 0.02) frames, e.g. wait 0.5 gives 25, and a negative or tiny S
            // gives none; for a non-number Argument returns an object or a word, the pattern fails
            // and help is printed.
            case "wait" when words.Length > 1 && Argument(words[1]) is float seconds:
                for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Engine.Frame(FrameTime);
                return;
            case "click":
                // All later words form the label, so labels with spaces work; OnGUI reads the
                // click in the frame that ends this command.
                Engine.Click(string.Join(" ", words.Skip(1)));
                break;
            case "call" when target != null && words.Length > 2:
                // Each argument after the method name goes through Argument, so a number arrives
                // as a float and a loaded object's name as that GameObject; SendMessage matches
                // methods by that argument count.
                target.SendMessage(words[2], words.Skip(3).Select(Argument).ToArray());
                break;
            // These stand in for physics, passing the Collider of GameManager.instance.Player;
            // until both the object and the manager exist, the guard fails and help is shown.
            case "enter" when target && GameManager.instance:
            case "exit" when target && GameManager.instance:
                target.SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", GameManager.instance.Player.GetComponent<Collider>());
                break;
            default:
                // Reached by an unknown word or a failed guard, such as call with an unknown
                // object or no method name.
                Console.WriteLine("Commands: wait S, call OBJECT METHOD [ARG...], enter OBJECT, exit OBJECT, click LABEL (OBJECT: a loaded object's name)");
                return;
        }
        Engine.Frame(FrameTime);
    }

    /// <summary>
    /// Exact match over the live objects; with duplicate names the earliest made wins.
    /// </summary>
    static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

    /// <summary>A number, a loaded object's name or a word.</summary>
    static object Argument(string word) =>
        float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float number) ? number : Find(word) ?? (object)word;

    static string Screen()
    {
        List<GameObject> shown = Engine.Objects.Where(o => o.activeInHierarchy).ToList();
        IEnumerable<string> texts = shown.Select(o => o.GetComponent<TextMeshProUGUI>()).Where(t => t && t.text != "")
            .Select(t => t.name + " \"" + t.text + "\"" + (t.color.Equals(Color.red) ? " red" : ""));
        IEnumerable<string> sliders = shown.Select(o => o.GetComponent<Slider>()).Where(s => s).Select(s => s.name + " " + s.value.ToString("0.00", CultureInfo.InvariantCulture));
        // A panel is listed only when active in the hierarchy, so one switched on under an
        // inactive parent stays off the list.
        return "scenes: " + string.Join(", ", Engine.Loaded) + "\nup: " + string.Join(", ", panels.Where(p => p.activeInHierarchy).Select(p => p.name))
            + "\ntexts: " + string.Join(" | ", texts) + "\nsliders: " + string.Join(" | ", sliders) + "\n";
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var made = new GameObject(name);
        made.transform.SetParent(parent?.transform);
        made.SetActive(active);
        return made;
    }

    static GameObject Panel(string name, GameObject parent = null, bool active = false)
    {
        GameObject panel = Make(name, parent, active);
        panels.Add(panel);
        return panel;
    }

    static TextMeshProUGUI Text(string name) => Make(name).AddComponent<TextMeshProUGUI>();

    static Slider Bar(string name, bool active = true) => Make(name, null, active).AddComponent<Slider>();

    static UnityEvent Event(params UnityAction[] calls)
    {
        var unityEvent = new UnityEvent();
        foreach (UnityAction call in calls) unityEvent.AddListener(call);
        return unityEvent;
    }

    static void Ads()
    {
        var ads = new GameObject("Ads");
        ads.AddComponent<AdmobScript>();
        ads.AddComponent<CB_ChartboostScript>();
    }

    static void City()
    {
        // Scripts added while a scene builder runs get Awake and OnEnable only after the builder
        // returns, so Loading and Scene are set before SceneLoader's Awake; as its children they
        // stay with it when it is kept across loads.
        SceneLoader loader = new GameObject("SceneLoader").AddComponent<SceneLoader>();
        loader.Loading = Panel("Loading", loader.gameObject);
        loader.Scene = Panel("Scene", loader.gameObject);
        // The environment starts inactive, so its script gets no Awake until something activates
        // the object.
        GameObject environment = Make("Environment", null, false);
        environment.AddComponent<global::Environment>();
        new GameObject("EnvActivator").AddComponent<EnvActivator>().Env = environment;
    }

    static void ModeSelection()
    {
        new GameObject("ModeSelection").AddComponent<ModeSelection>().sliderBar = Bar("sliderBar", false);
        new GameObject("More").AddComponent<More>().tx = Text("tx");
    }

    /// <summary>
    /// GamePlay and FreeMode: the manager with its panels, four cars each with an arrow and a
    /// seat, and ten activities, each with a civilian, a pickup and a drop.
    /// </summary>
    static void Game(string mode)
    {
        var managerObject = new GameObject("GameManager");
        MyTimer timer = managerObject.AddComponent<MyTimer>();
        timer.timerText = Text("timerText");
        timer.LevelTimes = new float[] { 30, 30, 40, 40, 50, 50, 60, 60, 70, 70 };
        GameManager manager = managerObject.AddComponent<GameManager>();
        manager.winpanal = Panel("winpanal");
        manager.PausePana = Panel("PausePana");
        manager.GameOver = Panel("GameOver");
        manager.option = Panel("option");
        manager.pnl = Panel("pnl");
        manager.loading = Panel("loading");
        manager.Controls = Panel("Controls", null, true);
        manager.Controls.AddComponent<CanvasGroup>();
        manager.CashText = Text("CashText");
        manager.TX = Text("TX");
        manager.sliderBar = Bar("sliderBar");
        manager.ParkingSlider = Bar("ParkingSlider", false);
        manager.PlayerCamera = new GameObject("PlayerCamera").AddComponent<RCC_Camera>();
        manager.delay = 0.02f;
        manager.CharactorSelect = new GameObject[4];
        manager.DummyPosition = new GameObject[4];
        // Four inactive cars tagged Player, each with a Rigidbody, a Collider, an Arrow child
        // holding an ArrowController, and a Seat child stored in DummyPosition at the car's index;
        // their scripts wait for Awake until a car is switched on.
        for (int c = 0; c < 4; c++)
        {
            GameObject car = manager.CharactorSelect[c] = Make("Car" + c, null, false);
            car.tag = "Player";
            car.AddComponent<Rigidbody>();
            car.AddComponent<Collider>();
            Make("Arrow" + c, car).AddComponent<ArrowController>();
            manager.DummyPosition[c] = Make("Seat" + c, car);
        }
        manager.Civilians = new GameObject[10];
        var activities = new Activity[10];
        for (int n = 0; n < 10; n++)
        {
            // Activity n pays 100 + 10n, so Activity0 pays 100 and Activity9 pays 190; its
            // civilian, pickup and drop start inactive.
            Activity activity = activities[n] = new GameObject("Activity" + n).AddComponent<Activity>();
            activity.Cash = 100 + 10 * n;
            activity.OnInitDelayTimer = 1;
            manager.Civilians[n] = Make("Civilian" + n, activity.gameObject, false);
            // Pickups lie along z = 50 and drops along x = -50, e.g. Pickup2 at (20, 0, 50) and
            // Drop2 at (-50, 0, 20), both bound for Stop2.
            GameObject pickup = Trigger("Pickup" + n, activity, manager, "Passenger" + n, "wants to go to", "Stop" + n, new Vector3(10 * n, 0, 50));
            GameObject drop = Trigger("Drop" + n, activity, manager, "Thanks", "for the ride to", "Stop" + n, new Vector3(-50, 0, 10 * n));
            pickup.GetComponent<DepartureTrigger>().PlayerTriggerEvent = Event(manager.CharactereIsKinamatics, manager.civiliasposition,
                () => pickup.SetActive(false), () => drop.SetActive(true), () => manager.SetArrowTarget(drop), manager.ResetParkingSlider);
            drop.GetComponent<DepartureTrigger>().PlayerTriggerEvent = Event(manager.CharactereIsKinamatics, manager.Disable_Charcter);
            // On init the arrow points at the pickup and the pickup shows; only GamePlay also
            // enables the timer.
            activity.OnInit = Event(() => manager.SetArrowTarget(pickup), () => pickup.SetActive(true), manager.ResetParkingSlider);
            if (mode == "GamePlay") activity.OnInit.AddListener(() => timer.enabled = true);
            activity.OnComplete = Event();
            activity.OnFailed = Event();
        }
        // ActivityManager.Init indexes this array by ActivityPref, so that value must stay between
        // 0 and 9.
        new GameObject("ActivityManager").AddComponent<ActivityManager>().Activities = activities;
        new GameObject("SaveManager").AddComponent<SaveManager>();
        var typeWritter = new GameObject("TypeWritter");
        typeWritter.AddComponent<TextMeshProUGUI>();
        typeWritter.AddComponent<TypeWritter>().panal = manager.pnl;
        new GameObject("Name").AddComponent<Name>().m = Panel("NameTag");
    }

    /// <summary>
    /// The pnl panel given to every trigger is the one TypeWritter also holds.
    /// </summary>
    static GameObject Trigger(string name, Activity activity, GameManager manager, string fname, string text, string destination, Vector3 position)
    {
        GameObject trigger = Make(name, activity.gameObject, false);
        trigger.transform.position = position;
        trigger.AddComponent<Collider>();
        trigger.AddComponent<LevelComplete>();
        DepartureTrigger departure = trigger.AddComponent<DepartureTrigger>();
        departure.Fname = fname;
        departure.currentText = text;
        departure.des = destination;
        departure.panal = manager.pnl;
        return trigger;
    }
}

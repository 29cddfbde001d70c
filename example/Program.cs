// The example host: does Unity's part for the game's scripts. It builds the scenes by build index in
// code (blank art), runs the frames, and reads one command a line from standard input in place of a
// player's taps and of physics contacts:
//   click OBJECT METHOD [N]              OBJECT's behaviours get METHOD (with N), as a button's onClick
//   slide OBJECT VALUE                   the player moves that slider
//   touch enter|stay|exit OBJECT OTHER   OBJECT's behaviours get OnTrigger… with OTHER's collider
//   wait SECONDS                         frames run for that long
//   show OBJECT                          whether it is active, and its components' state
//   load N                               Application.LoadLevel(N)
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Its static state lasts for the whole process, across scene loads: the quit flag, the frame
/// length, and the name table that each scene build refills.
/// </summary>
public static class Host
{
    /// <summary>
    /// The frame length is 1/64 = 0.015625 s, which a float holds exactly, so wait adds it up
    /// without drift: wait 1 runs 64 frames and wait 0.5 runs 32. Any part of a frame rounds up, so
    /// wait 0.01 still runs one frame.
    /// </summary>
    public const float Frame = 1f / 64;
    /// <summary>
    /// Only the Application.quitting handler sets this, and Start clears it. Main checks it before
    /// reading each line, so lines after a quit are never read.
    /// </summary>
    public static bool quit;
    /// <summary>
    /// Maps each name to the object built with it for the current scene, inactive objects included,
    /// which GameObject.Find cannot see. Build clears it on every load, and when a name is made
    /// twice the later object is kept.
    /// </summary>
    static Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

    static Host()
    {
        // This is set in the static constructor, which runs before Main, so the builder is ready
        // before Start's LoadLevel(0) is carried out.
        Application.sceneBuilder = Build;
        Application.quitting += () => { quit = true; Console.WriteLine("Application quit"); };
    }

    public static void Main()
    {
        Start();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>
    /// Starts the game at scene 0 and runs its first frame.
    /// </summary>
    public static void Start()
    {
        // Resetting quit and timeScale lets Start begin a fresh game after a run that quit or
        // paused time.
        quit = false;
        Time.timeScale = 1;
        // LoadLevel only marks scene 0 as pending. The first frame, with an empty scene, builds
        // the menu at its end. The second frame wakes and starts its behaviours and runs their
        // first Update.
        Application.LoadLevel(0);
        Application.RunFrame(Frame);
        Application.RunFrame(Frame);
    }

    public static void Run(string line)
    {
        // Runs of spaces collapse, so a blank or all-space line gives no words; it is skipped
        // without an echo and runs no frame.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0)
            return;
        Console.WriteLine("> " + line);
        switch (word[0])
        {
            case "click":
                // A number after the method is passed as a boxed int, and null is passed
                // otherwise. The stub's SendMessage passes the value only to methods that take a
                // parameter, and it reaches disabled behaviours too. For an inactive object a
                // notice is printed, and the two frames still run.
                Active(word[1])?.SendMessage(word[2], word.Length > 3 ? int.Parse(word[3]) : null);
                break;
            case "slide":
                // Only the Slider's value field is set and no callback runs, so scripts see the
                // change when they next read it. The invariant culture makes a dot the decimal
                // point in any locale.
                Active(word[1])?.GetComponent<Slider>().value = float.Parse(word[2], CultureInfo.InvariantCulture);
                break;
            case "touch":
                // Both objects must be active and both colliders enabled, or nothing is sent. Only
                // OBJECT gets the message, so the other side of a contact needs its own command
                // with the two names swapped.
                GameObject one = Active(word[2]), other = Active(word[3]);
                if (one != null && other != null && one.GetComponent<Collider>().enabled && other.GetComponent<Collider>().enabled)
                    one.SendMessage("OnTrigger" + char.ToUpper(word[1][0]) + word[1].Substring(1), other.GetComponent<Collider>());
                break;
            case "wait":
                float seconds = float.Parse(word[1], CultureInfo.InvariantCulture);
                for (float t = 0; t < seconds; t += Frame)
                    Application.RunFrame(Frame);
                // wait runs only its own frames and skips the two input frames below.
                return;
            case "show":
                // The name is the rest of the line from where it starts, so names with spaces such
                // as Alert (1) or Head Light1 can be shown; the other commands split names at
                // spaces. show runs no frame.
                Show(line.Substring(line.IndexOf(word[1])));
                return;
            case "load":
                // This only marks the load. The first of the two frames below builds the new scene
                // at its end, and the second starts it.
                Application.LoadLevel(int.Parse(word[1]));
                break;
            default:
                // An unknown command runs no frame.
                Console.WriteLine("unknown command");
                return;
        }
        // The frame of the input, and the next, which starts a scene that the first one loaded.
        Application.RunFrame(Frame);
        // A load asked for during this second frame is built at its end, but it is first woken and
        // started by the frames of the next command.
        Application.RunFrame(Frame);
    }

    /// <summary>
    /// The active object of that name, else the one the scene was built with, unless destroyed.
    /// </summary>
    public static GameObject Get(string name)
    {
        GameObject gameObject;
        // Find sees only active objects. The fallback lets show report an object that is inactive
        // itself or under an inactive parent, and Object's implicit bool turns a destroyed one
        // into null.
        return GameObject.Find(name) ?? (objects.TryGetValue(name, out gameObject) && gameObject ? gameObject : null);
    }

    static GameObject Active(string name)
    {
        // Unlike Get, this gives null for inactive objects, so click, slide and touch never reach
        // them.
        GameObject gameObject = GameObject.Find(name);
        if (gameObject == null)
            Console.WriteLine("no active object " + name);
        return gameObject;
    }

    static void Show(string name)
    {
        GameObject gameObject = Get(name);
        if (gameObject == null)
        {
            Console.WriteLine(name + ": none");
            return;
        }
        // activeInHierarchy also counts the parents, so a child whose own flag is on reads
        // inactive under a switched-off parent. Transform is always listed first, because the
        // GameObject constructor adds it before the other components.
        Console.WriteLine(name + (gameObject.activeInHierarchy ? ": active" : ": inactive"));
        foreach (Component component in gameObject.GetComponents<Component>())
            Console.WriteLine("  " + component.GetType().Name + " " + State(component));
    }

    static string State(Component component)
    {
        // Order matters: Text, Slider, Button and Image derive from Behaviour, so they must come
        // before its case to print their own fields. Collider, MeshRenderer and ParticleSystem are
        // not Behaviours in these classes and have their own cases. For example, a disabled Text
        // prints its quoted text, enabled False and its RGBA color.
        switch (component)
        {
            case Transform transform: return "position " + transform.position + " scale " + transform.localScale + " rotation " + transform.eulerAngles;
            case Text text: return "\"" + text.text + "\" enabled " + text.enabled + " color " + text.color;
            case Slider slider: return "value " + slider.value;
            case Button button: return "interactable " + button.interactable + " enabled " + button.enabled;
            // An Image without a sprite prints nothing after the word sprite.
            case Image image: return "enabled " + image.enabled + " alpha " + image.color.a + " sprite " + image.sprite?.name;
            case Behaviour behaviour: return "enabled " + behaviour.enabled;
            case Collider collider: return "enabled " + collider.enabled;
            case MeshRenderer renderer: return "enabled " + renderer.enabled;
            case ParticleSystem particles: return "playing " + particles.isPlaying;
            default: return "";
        }
    }

    static void Build(int index)
    {
        // This runs at the end of a frame, after the old objects were destroyed and the scene list
        // emptied, so the name table is cleared to match.
        objects.Clear();
        Console.WriteLine("scene " + index + " loaded");
        // Index 0 is the menu, 1 is level selection, and any index of 2 or more is the gameplay
        // scene. A negative index never reaches here, because RunFrame treats it as no pending
        // load.
        if (index == 0)
            Menu();
        else if (index == 1)
            LevelSelection();
        else
            Gameplay();
    }

    static GameObject Make(string name, params Type[] components)
    {
        // Objects are built active and join the scene at once, but their Awake waits for the next
        // frame's wake pass or a SetActive(true).
        return objects[name] = new GameObject(name, components);
    }

    static GameObject Child(GameObject parent, string name, params Type[] components)
    {
        GameObject child = Make(name, components);
        // The parent is set after the object is made, so a position set later is stored relative
        // to the parent. Every parent built here stays at the origin, so world and local positions
        // agree.
        child.transform.SetParent(parent.transform);
        return child;
    }

    static GameObject Off(GameObject gameObject)
    {
        // Switching an object off before the first frame keeps its behaviours, and its children's,
        // from waking until something activates it.
        gameObject.SetActive(false);
        return gameObject;
    }

    static GameObject Tagged(string tag, GameObject gameObject)
    {
        gameObject.tag = tag;
        return gameObject;
    }

    static T Blank<T>(string name) where T : UnityEngine.Object, new()
    {
        // Assets are plain named objects and are never added to the scene; only their names show,
        // for example in the lines AudioSource prints.
        return new T { name = name };
    }

    static void Menu()
    {
        Make("coin", typeof(Text));
        Make("Price", typeof(Text));
        // The scripts' fields are set right after each Make, before any frame runs, so they are in
        // place by the time Awake and Start run.
        dinoSelection menu = Make("Menu", typeof(dinoSelection)).GetComponent<dinoSelection>();
        menu.groupLevls = new[] { Off(Make("Group0")), Off(Make("Group1")), Off(Make("Group2")) };
        menu.buy = Off(Make("Buy", typeof(Button)));
        menu.play = Make("Play", typeof(Button));
        GameObject ads = Make("Ads", typeof(HeyZapAdscCall), typeof(AdManager));
        ads.GetComponent<HeyZapAdscCall>().unityAdID = "unityAdID";
        // AdManager is built disabled, so RunFrame gives it no Start or Update, though SendMessage
        // still reaches it.
        ads.GetComponent<AdManager>().enabled = false;
    }

    static void LevelSelection()
    {
        Make("coin", typeof(Text));
        LevelSelect select = Make("LevelSelect", typeof(LevelSelect)).GetComponent<LevelSelect>();
        select.Locked = true;
        select.Load_Screen = Off(Make("LoadingScreen"));
        select.FillBar = Child(select.Load_Screen, "Slider", typeof(Slider)).GetComponent<Slider>();
        loading picture = Child(select.Load_Screen, "LoadingPicture", typeof(Image), typeof(loading)).GetComponent<loading>();
        picture.spr = new[] { Blank<Sprite>("loading1"), Blank<Sprite>("loading2") };
        select.DescArr = new GameObject[3];
        // Builds Level1 to Level3 and Desc1 to Desc3. DescArr is zero-based, so Desc1 sits at
        // index 0.
        for (int i = 1; i <= 3; i++)
        {
            select.LevelButtons.Add(Make("Level" + i, typeof(Button)).GetComponent<Button>());
            select.DescArr[i - 1] = Off(Make("Desc" + i));
        }
    }

    /// <summary>
    /// Level 1 digs sand and drops it at the bounds, level 2 is a timed train level with a pick and a
    /// drop station, level 3 digs sand into the truck.
    /// </summary>
    static void Gameplay()
    {
        foreach (string name in new[] { "coin", "MaxSpeed", "RemainingDist", "stop" })
            Make(name, typeof(Text));
        Text stop = objects["stop"].GetComponent<Text>();
        stop.text = "STOP";
        stop.enabled = false;
        GameObject popup = Make("Alert (1)");
        // A zero x scale gives the popup no width until something scales it back up.
        popup.transform.localScale = new Vector3(0, 1, 1);
        Child(popup, "Alert", typeof(Text));
        GameObject ok = Make("okbutton", typeof(Image), typeof(Button));
        ok.GetComponent<Image>().enabled = false;
        ok.GetComponent<Button>().enabled = false;
        foreach (string name in new[] { "pickupEffect", "star", "a1", "a2", "a3" })
            Make(name, typeof(ParticleSystem));
        foreach (string name in new[] { "Head Light1", "Head Light2", "level1Mat" })
            Make(name, typeof(MeshRenderer)).GetComponent<MeshRenderer>().enabled = false;
        foreach (string name in new[] { "CameraEngine", "MainCamera", "CameraDashBoard" })
            Make(name, typeof(Camera)).GetComponent<Camera>().enabled = name == "MainCamera";
        foreach (string name in new[] { "SliderToolTop", "SliderToolBase", "SliderToolMiddle", "SliderForTrainSpeed" })
            Make(name, typeof(Slider));
        objects["SliderForTrainSpeed"].GetComponent<Slider>().value = 20;
        Make("RCCCanvas", typeof(Canvas));
        Make("Exacavator", typeof(Button));
        Make("pickdropmp3", typeof(AudioSource));
        // The fader starts as clear black, so a FadeIn goes from alpha 0 to opaque black.
        Make("Fader", typeof(Image), typeof(Fader)).GetComponent<Image>().color = new Color(0, 0, 0, 0);
        Make("Ring", typeof(rotateRing));
        // Both points lie along the z axis: the pick point at 120 and the drop point at 300, where
        // dropingpoint and the target also stand, with the door at 303.
        Make("PickPassengers", typeof(BoxCollider)).transform.position = new Vector3(0, 0, 120);
        Make("DropPassengers", typeof(BoxCollider)).transform.position = new Vector3(0, 0, 300);

        GameObject vehicle = Make("Vehicle");
        // All three vehicles carry the Player tag and start off, so
        // FindGameObjectWithTag("Player") finds none until one of them is switched on.
        GameObject excavator1 = Off(Tagged("Player", Child(vehicle, "Excavator1", typeof(BoxCollider))));
        Child(excavator1, "Hook", typeof(BoxCollider), typeof(hookController));
        GameObject train = Off(Tagged("Player", Child(vehicle, "Train", typeof(BoxCollider), typeof(passengers), typeof(playerCOl))));
        GameObject excavator3 = Off(Tagged("Player", Child(vehicle, "Excavator3", typeof(BoxCollider))));
        // Both excavators get a child named Hook. The name table keeps this second one, so show
        // Hook falls back to it when neither hook is active; Sand below is made twice in the same
        // way.
        hookController hook3 = Child(excavator3, "Hook", typeof(BoxCollider), typeof(hookController)).GetComponent<hookController>();

        GameObject level1 = Off(Make("Level-1"));
        Tagged("sand", Child(level1, "Sand", typeof(BoxCollider)));
        Tagged("bounds", Child(level1, "Bounds", typeof(BoxCollider)));

        GameObject level2 = Off(Make("Level-2"));
        Tagged("pick", Child(level2, "PickStation", typeof(BoxCollider)));
        Tagged("drop", Child(level2, "DropStation", typeof(BoxCollider)));
        Tagged("gameover", Child(level2, "pickgameover", typeof(BoxCollider)));
        Tagged("destination", Child(level2, "Destination", typeof(BoxCollider)));
        Child(level2, "Hurdle", typeof(BoxCollider), typeof(hurdleStatus));
        Child(level2, "dropingpoint").transform.position = new Vector3(0, 2.4f, 300);
        GameObject pickGroup = Off(Child(level2, "PickGroup"));
        GameObject dropGroup = Off(Child(level2, "DropGroup"));
        Tagged("door", Child(dropGroup, "Door", typeof(BoxCollider))).transform.position = new Vector3(0, 0, 303);
        Tagged("target", Child(dropGroup, "Target")).transform.position = new Vector3(5, 0, 300);
        GameObject dropPassenger = Child(dropGroup, "dropPassenger");
        for (int i = 1; i <= 6; i++)
            Child(dropPassenger, "Passenger" + i, typeof(BoxCollider), typeof(walkPassengers)).GetComponent<walkPassengers>().enabled = false;

        GameObject level3 = Off(Make("Level-3"));
        Tagged("sand", Child(level3, "Sand", typeof(BoxCollider)));
        // The same truck goes to the level 3 hook and to the manager.
        hook3.truck = Child(level3, "Truck", typeof(BoxCollider), typeof(truckController));
        Tagged("TruckLoadingArea", Child(hook3.truck, "TruckLoadingArea", typeof(BoxCollider)));

        LevelManager manager = Make("GameManager", typeof(LevelManager)).GetComponent<LevelManager>();
        manager.vechicles = new[] { vehicle };
        manager.truck = hook3.truck;
        // Every level is won at an Objective of 2. Only level 2 is timed, at 90 seconds, with the
        // pick and drop groups as its two destinations.
        manager.Levels = new[]
        {
            new Level_Data { LevelObject = level1, Objective = 2, Instruction = "Dig the sand and drop it at the bounds" },
            new Level_Data { LevelObject = level2, Objective = 2, isTimeBased = true, LevelTime = 90, Instruction = "Pick the passengers and drop them at the next station", LevelDestinations = new[] { pickGroup, dropGroup } },
            new Level_Data { LevelObject = level3, Objective = 2, Instruction = "Dig the sand and load it into the truck" },
        };
        GameObject timer = Make("Timer", typeof(Text));
        GameObject instruction = Off(Make("InstructionPanel"));
        // The timer stays active, while the instruction panel and the end and loading screens
        // start off.
        manager.Game_Elements = new Game_Dialogues
        {
            Timer = timer,
            Timer_txt = timer.GetComponent<Text>(),
            Instruction_Panel = instruction,
            InstructionText = Child(instruction, "InstructionText", typeof(Text)).GetComponent<Text>(),
            LevelComplete = Off(Make("LevelComplete")),
            FinalComplete = Off(Make("FinalComplete")),
            LevelFailed = Off(Make("LevelFailed")),
            LoadingScreen = Off(Make("LoadingScreen")),
        };
        manager.SFX_Elements = new SFX_Objects
        {
            Background_SFX = Make("BackgroundSound"),
            CoundDownSFX = Off(Make("CountDownSound")),
            FXAudioSource = Make("FXSound", typeof(AudioSource)).GetComponent<AudioSource>(),
            LevelCompleteSFX = Blank<AudioClip>("level complete"),
            LevelFailedSFX = Blank<AudioClip>("level failed"),
            HornSFX = Blank<AudioClip>("horn"),
        };
        manager.settingsDiag = Off(Make("Settings"));
        manager.pauseDiag = Off(Make("Pause"));
        manager.rateusDiag = Off(Make("RateUs"));
        manager.exacavator_controls = Make("ExcavatorControls");
        manager.exacavator_controls.transform.localPosition = new Vector3(962.4861f, -853.7f, 0.9920137f);
        manager.manualControls = new[] { Make("SteerLeft"), Make("SteerRight") };
        manager.controls = Make("Controls");
        manager.TrainMainCamera = Off(Make("TrainCamera"));
    }
}

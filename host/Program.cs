// Stands in for the editor's scenes and the player: builds each scene's objects in code, wires them
// as the scenes would, and plays the game on typed commands, printing the screen as text.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Relays a click to the handler the scene wires in. Play's click command reaches OnMouseDown
/// through SendMessage, which finds methods by name, including private ones.
/// </summary>
public class Button : MonoBehaviour
{
    public Action onClick;
    void OnMouseDown() => onClick();
}

public class Program
{
    /// <summary>
    /// Reads one command per line and prints the screen after each one. It stops when input ends or
    /// once the game has called Application.Quit.
    /// </summary>
    public static void Main()
    {
        Start();
        Print();
        string line;
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            Play(line);
            Print();
        }
    }

    public static void Start()
    {
        // The game's own dialog lines are set in its scenes, which this source does not hold.
        SceneManager.builders = new()
        {
            ["MainMenu"] = () =>
            {
                // Each builder runs when its scene loads, after a Single load has destroyed the
                // previous scene's objects, so it creates that scene's objects afresh.
                var menu = Make("MainMenu").AddComponent<MainMenuManager>();
                // MakeButton leaves a button inactive unless told otherwise, so only the two menu
                // buttons start active. GameObject.Find, and with it the click command, skips
                // inactive objects.
                MakeButton("Start", menu.StartGame, true);
                MakeButton("Quit", menu.QuitGame, true);
            },
            ["CutScene1"] = () =>
            {
                var dialog = Make("Dialog").AddComponent<Dialog>();
                dialog.text = Make("Text").AddComponent<Text>();
                dialog.dialogs = new[] { "Long ago...", "...it began." };
                dialog.continueButton = MakeButton("Continue", dialog.NextDialog);
            },
            ["Level1"] = () => Level1(),
            ["Level1CutScene"] = () =>
            {
                var dialog = Make("Dialog").AddComponent<DialogLevel1>();
                dialog.text = Make("Text").AddComponent<Text>();
                dialog.dialogs = new[] { "A stranger!", "Help him?" };
                dialog.continueButton = MakeButton("Continue", dialog.NextDialog);
                dialog.yesButton = MakeButton("Yes", dialog.YesChoise);
                dialog.noButton = MakeButton("No", dialog.NoChoise);
            },
            ["Progress"] = () =>
            {
                var progress = Make("Progress");
                // The bar's position is read from this RectTransform, which sits on the same
                // object as the Image, both by Print and by the tests.
                progress.AddComponent<RectTransform>();
                progress.AddComponent<Progress>().hugeusProgress = progress.AddComponent<Image>();
            },
            ["Level1AfterCutsceneYes"] = () => Level1().AddComponent<Yesscene>(),
            ["Level1AfterCutsceneNo"] = () => Level1().AddComponent<Noscene>(),
        };
        // LoadScene only queues the scene. This frame builds it and then runs Start on its new
        // scripts.
        SceneManager.LoadScene("MainMenu");
        Engine.Frame();
    }

    // Returns the camera, which holds a scene's own script.
    static GameObject Level1()
    {
        Make("Ground").tag = "Ground";
        var player = Make("player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Collider2D>();
        var script = player.AddComponent<Player>();
        // These are made inactive so neither Find nor Update reaches them until the player script
        // activates them.
        script.box = Make("PlayerBox", active: false);
        script.level1Dialog = Make("Level1Dialog", active: false);
        script.nextLevelPanel = Make("NextLevelPanel", active: false);
        // The camera starts at (6, 1, -10), six units ahead of the player at the origin. Walking
        // expects that same offset after moving.
        var camera = Make("Main Camera", 6, 1, z: -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraController>().player = player.transform;
        var box = Make("Box", 4);
        box.AddComponent<Box>().player = player;
        var trap = Make("Trap", 20);
        trap.tag = "Trap";
        var trapScript = trap.AddComponent<Trap>();
        trapScript.box = Make("TrapBox", 20, active: false);
        trapScript.playerBox = box;
        var stranger = Make("Stranger", 24);
        stranger.AddComponent<Animator>();
        stranger.AddComponent<Stranger>().trap = trap;
        var grass = Make("Grass", 10);
        grass.AddComponent<Animator>();
        grass.AddComponent<Grass>();
        // Only these four get a trigger collider, so touching them sends OnTriggerEnter2D. The
        // other objects have no Collider2D and are touched as collisions.
        foreach (var trigger in new[] { grass, Make("Box passed Collider", 30), Make("NextLevel", 40), Make("EndGame", 50) })
        {
            trigger.AddComponent<Collider2D>().isTrigger = true;
        }
        return camera;
    }

    /// <summary>
    /// The GameObject constructor adds the object to GameObject.all, so it stays live until a
    /// Single load or Destroy removes it.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, z);
        gameObject.SetActive(active);
        return gameObject;
    }

    static GameObject MakeButton(string name, Action onClick, bool active = false)
    {
        var button = Make(name, active: active);
        button.AddComponent<Button>().onClick = onClick;
        return button;
    }

    /// <summary>
    /// Runs one command, then runs frames: one for most commands and n for "wait n". A "wait 0" or
    /// a word that is not a number still gives one frame, because the loop decrements only after
    /// the first frame.
    /// </summary>
    public static void Play(string line)
    {
        // Splitting in two keeps a name with spaces whole: "touch Box passed Collider" gives
        // words[1] as "Box passed Collider". A lone word is both words[0] and words[^1].
        var words = line.Split(' ', 2);
        var target = GameObject.Find(words[^1]);
        var frames = 1;
        switch (words[0])
        {
            case "axis":
                // The axis holds its value until the next axis command. A value that does not
                // parse sets it to 0.
                Input.axes["Horizontal"] = float.TryParse(words[^1], out var axis) ? axis : 0;
                break;
            // An unknown key name matches no case but still runs a frame. Keys are cleared at the
            // end of each frame, so a press lasts one frame.
            case "key" when Enum.TryParse<KeyCode>(words[^1], out var key):
                Input.keysDown.Add(key);
                break;
            case "click":
                target?.SendMessage("OnMouseDown");
                break;
            // The physics engine's contact between the player and the target.
            case "touch" when target != null && GameObject.Find("player") is GameObject player:
                // For a trigger contact, each side is passed the other's Collider2D. Otherwise
                // each side gets a Collision2D naming the other object.
                var collider = target.GetComponent<Collider2D>();
                var trigger = collider != null && collider.isTrigger;
                var message = trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D";
                player.SendMessage(message, trigger ? collider : new Collision2D(target));
                target.SendMessage(message, trigger ? player.GetComponent<Collider2D>() : new Collision2D(player));
                break;
            case "wait":
                int.TryParse(words[^1], out frames);
                break;
        }
        do
        {
            Engine.Frame();
        }
        while (--frames > 0);
    }

    static void Print()
    {
        // The first line lists the loaded scenes in load order, plus "frozen" while Time.timeScale
        // is 0. Then comes one line per active object.
        Console.WriteLine(string.Join(" ", SceneManager.loadedScenes) + (Time.timeScale == 0 ? " frozen" : ""));
        foreach (var gameObject in GameObject.all.Where(g => g.activeSelf))
        {
            // UI objects with a RectTransform show their anchored position, and other objects show
            // their world x and y. The "0.##" format prints 10.004 as 10.
            Vector2 position = gameObject.GetComponent<RectTransform>()?.anchoredPosition ?? gameObject.transform.position;
            Console.WriteLine($"  {gameObject.name} ({position.x:0.##}, {position.y:0.##}) {gameObject.GetComponent<Text>()?.text}"
                + (gameObject.GetComponent<SpriteRenderer>()?.flipX == true ? " flipped " : " ")
                + gameObject.GetComponent<Animator>()?.lastTrigger
                + (gameObject.GetComponent<Camera>() != null ? " camera" : ""));
        }
    }
}

// The engine's part that the stand-in leaves to its host: it builds the scenes, plays one frame per
// line of standard input and calls the scripts' messages by name, in the engine's order.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using InControl;
using UnityEngine;

public static class Host
{
    private static string scene;
    private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

    public static void Main(string[] args)
    {
        Load(args.Length > 0 ? args[0] : "Splash");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Play(line));
        }
    }

    public static void Load(string name)
    {
        Application.LoadLevel(name);
        BuildLoadedScene();
    }

    /// <summary>
    /// Plays one input line, for as many frames as it says, and gives the status line.
    /// </summary>
    public static string Play(string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        foreach (string word in words)
        {
            if (word.StartsWith("wait:"))
            {
                Thread.Sleep(int.Parse(word.Substring(5)));
            }
            else if (word.StartsWith("frames:"))
            {
                frames = int.Parse(word.Substring(7));
            }
        }
        for (int frame = 0; frame < frames; frame++)
        {
            Frame(words);
        }

        if (scene != "Level1")
        {
            return scene;
        }
        return string.Format(CultureInfo.InvariantCulture, "score={0} fuel={1:0.#} state={2} level={3} distance={4:0.#} nice={5} naughty={6}",
            PlayerControl.Score, PlayerControl.currentFuel, PlayerControl.GameState, PlayerControl.LevelNumber,
            PlayerControl.DistanceTravelled, PlayerControl.HousesVisitedGood, PlayerControl.HousesVisitedBad);
    }

    private static void Frame(string[] words)
    {
        var keys = new List<KeyCode>();
        var controls = new List<string>();
        var touches = new List<Touch>();
        var events = new List<Action>();
        bool mouseButton = false, air = false;
        GameObject santa = GameObject.Find("SantaSprite");
        foreach (string word in words)
        {
            string kind = word.Split(':')[0], value = word.Substring(kind.Length).TrimStart(':');
            int dot = value.LastIndexOf('.');
            KeyCode key;
            switch (kind)
            {
                case "wait":
                case "frames":
                    break;
                case "air":
                    air = true;
                    break;
                case "z":
                    santa.transform.eulerAngles = new Vector3(0f, 0f, Number(value));
                    break;
                case "tap":
                    Input.mousePosition = new Vector3(Number(value.Split(',')[0]), Number(value.Split(',')[1]), 0f);
                    mouseButton = true;
                    break;
                case "touch":
                    touches.Add(new Touch { position = new Vector2(Number(value), 0f) });
                    break;
                case "click":
                    events.Add(() => Send(value, "OnMouseDown"));
                    break;
                case "enter":
                    events.Add(() => Send(value, "OnTriggerEnter2D", santa.collider2D));
                    break;
                case "send":
                    events.Add(() => Send(value.Substring(0, dot), value.Substring(dot + 1)));
                    break;
                default:
                    if (Enum.TryParse(word, out key))
                    {
                        keys.Add(key);
                    }
                    else
                    {
                        controls.Add(word);
                    }
                    break;
            }
        }
        Input.Hold(keys, mouseButton);
        Input.touches = touches.ToArray();
        InputManager.ActiveDevice.Hold(controls);
        KeepGroundUnderRunners(santa, air);

        Start();
        events.ForEach(happen => happen());
        Run("Update", started.Contains);
        Run("FixedUpdate", started.Contains);
        BuildLoadedScene();
    }

    /// <summary>
    /// The ground in Level1 is one collider under each runner of the sleigh, gone while in the air.
    /// </summary>
    private static void KeepGroundUnderRunners(GameObject santa, bool air)
    {
        PlayerControl player = santa == null ? null : santa.GetComponent<PlayerControl>();
        GameObject[] ground = GameObject.FindGameObjectsWithTag("Ground");
        if (player != null && ground.Length == 2)
        {
            ground[0].transform.position = player.frontContact.transform.position;
            ground[1].transform.position = player.rearContact.transform.position;
            ground[0].collider2D.enabled = ground[1].collider2D.enabled = !air;
        }
    }

    private static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A '_' in a name stands for a space.
    /// </summary>
    private static void Send(string name, string method, object value = null)
    {
        GameObject target = GameObject.Find(name.Replace('_', ' '));
        if (target != null)
        {
            target.SendMessage(method, value);
        }
    }

    /// <summary>
    /// Each script starts once, at the beginning of its first frame, and only started scripts are
    /// updated: one whose object turns active during a frame starts in the next.
    /// </summary>
    private static void Start()
    {
        Run("Start", script => started.Add(script));
    }

    /// <summary>
    /// Calls the method on each enabled script of an active object that passes the filter, the
    /// camera's scripts first.
    /// </summary>
    private static void Run(string method, Func<MonoBehaviour, bool> filter)
    {
        MonoBehaviour[] scripts = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().OrderBy(script => script.CompareTag("MainCamera") ? 0 : 1).ToArray();
        foreach (MonoBehaviour script in scripts)
        {
            if (script.enabled && script.gameObject.activeInHierarchy && filter(script))
            {
                for (Type type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    MethodInfo found = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                    if (found != null)
                    {
                        found.Invoke(script, null);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// When a script has loaded a scene, the old one goes and the new one is built, woken and started.
    /// </summary>
    private static void BuildLoadedScene()
    {
        while (Application.isLoadingLevel)
        {
            Application.isLoadingLevel = false;
            scene = Application.loadedLevelName;
            foreach (Transform transform in UnityEngine.Object.FindObjectsOfType<Transform>())
            {
                UnityEngine.Object.Destroy(transform.gameObject);
            }
            started.Clear();
            if (scene == "IntroMovie")
            {
                // The intro is a movie with no script: it ends at once.
                Application.LoadLevel("Level1");
                continue;
            }
            Scenes.Build(scene);
            GameObject[] built = UnityEngine.Object.FindObjectsOfType<Transform>().Select(transform => transform.gameObject).ToArray();
            foreach (GameObject gameObject in built)
            {
                gameObject.SendMessage("Awake");
                gameObject.SendMessage("OnEnable");
            }
            foreach (GameObject gameObject in built)
            {
                gameObject.SendMessage("OnLevelWasLoaded");
            }
            Start();
        }
    }
}

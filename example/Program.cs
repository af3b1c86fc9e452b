// The console host: plays the Unity player's part for the game's scripts. It builds MenuScene and
// PlayScene in code, sends the scripts Unity's messages each frame, and turns typed commands
// (click NAME, drag NAME FRAMES, wait FRAMES) into taps, drags and frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public static string sceneName;
    /// <summary>
    /// Objects that have already been sent Start. An object that first becomes active in a later
    /// frame gets Start in that frame, and never a second time.
    /// </summary>
    static readonly HashSet<GameObject> started = new HashSet<GameObject>();
    /// <summary>
    /// Collider pairs that overlapped in the previous frame, so that OnTriggerEnter2D is sent only
    /// in the first frame of an overlap.
    /// </summary>
    static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

    public static void Main()
    {
        Start();
        // Reads commands until the input ends, one per line.
        for (string line; (line = Console.ReadLine()) != null;)
            Run(line);
    }

    public static void Start()
    {
        // This must be set before LoadScene, which clears the scene and then calls build.
        SceneManager.build = Build;
        SceneManager.LoadScene("MenuScene");
        // One frame runs before the first report, so the menu scripts have had Start and Update.
        Frame();
        Print();
    }

    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.ElementAtOrDefault(0), name = words.ElementAtOrDefault(1);
        // The frame count is the second word for wait and the third for drag. For example, "drag
        // ControllerRight 40" gives 40 frames. A missing or non-numeric count leaves 0, so the
        // loops below do nothing.
        int.TryParse(words.ElementAtOrDefault(command == "wait" ? 1 : 2), out int frames);
        // Find sees only active objects, so a click or drag on an inactive object falls to the "No
        // active object" case.
        var obj = GameObject.Find(name);
        switch (command)
        {
            case "click" when obj != null:
                // Press and release are sent together, then a single frame runs their effects.
                Send(obj, "OnMouseDown");
                Send(obj, "OnMouseUp");
                Frame();
                break;
            case "drag" when obj != null:
                Send(obj, "OnMouseDown");
                // Each frame gets one OnMouseDrag before it runs. The state is printed while the
                // button is still held, and Run prints again after the release.
                for (int i = 0; i < frames; i++)
                {
                    Send(obj, "OnMouseDrag");
                    Frame();
                }
                Print();
                Send(obj, "OnMouseUp");
                break;
            case "wait":
                for (int i = 0; i < frames; i++)
                    Frame();
                break;
            // This is reached only when the object was not found, since the guarded cases above
            // did not match.
            case "click":
            case "drag":
                Console.WriteLine("No active object " + name);
                break;
            default:
                Console.WriteLine("Unknown command: " + line);
                break;
        }
        Print();
    }

    // Start once, then Update, to every object active in the hierarchy; then OnTriggerEnter2D
    // to both objects of each pair of colliders (unit squares) that have just begun to overlap.
    public static void Frame()
    {
        // A snapshot: objects made during this frame's Start or Update get their messages from the
        // next frame on.
        var active = GameObject.sceneObjects.Where(o => o.activeInHierarchy).ToList();
        foreach (var obj in active)
            if (started.Add(obj))
                Send(obj, "Start");
        foreach (var obj in active)
            Send(obj, "Update");

        // Collected after Update, so overlaps are tested at this frame's positions.
        var bodies = GameObject.sceneObjects.Where(o => o.activeInHierarchy && o.GetComponent<Collider2D>() != null).ToList();
        var overlapping = new HashSet<(GameObject, GameObject)>();
        for (int i = 0; i < bodies.Count; i++)
            for (int j = i + 1; j < bodies.Count; j++)
            {
                GameObject a = bodies[i], b = bodies[j];
                // Two unit squares overlap when their centres are less than 1 apart on both axes.
                // Centres at (0, -4) and (0.5, -3.4) differ by 0.5 and 0.6, so they meet.
                if (Math.Abs(a.transform.position.x - b.transform.position.x) < 1 && Math.Abs(a.transform.position.y - b.transform.position.y) < 1
                    && overlapping.Add((a, b)) && !touching.Contains((a, b)))
                {
                    // Each side is told of the other only while the other is still active. A
                    // handler that hides its own object therefore stops the second message from
                    // naming it.
                    if (a.activeInHierarchy)
                        Send(b, "OnTriggerEnter2D", a.GetComponent<Collider2D>());
                    if (b.activeInHierarchy)
                        Send(a, "OnTriggerEnter2D", b.GetComponent<Collider2D>());
                }
            }
        // Pairs that have come apart drop out here, and they fire again when they next meet.
        touching = overlapping;
    }

    static void Send(GameObject obj, string message, object argument = null)
    {
        if (!obj.activeInHierarchy)
            return;
        // The method is looked up by name on every MonoBehaviour, public or not, and invoked with
        // the argument or with none. Components without such a method are passed over. Collider2D
        // and Text are not MonoBehaviours, so they are never called.
        foreach (var behaviour in obj.GetComponents<MonoBehaviour>())
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(behaviour, argument == null ? null : new[] { argument });
    }

    static void Print()
    {
        Console.WriteLine(sceneName);
        // Writes one line per active object: name, tag, x, y, z rotation and any text. Numbers use
        // invariant digits with at most two decimals, and line breaks are removed, as in
        // "RocketImage Untagged 3.1 -4 -19".
        foreach (var obj in GameObject.sceneObjects.Where(o => o.activeInHierarchy))
            Console.WriteLine(FormattableString.Invariant($"  {obj.name} {obj.tag} {obj.transform.position.x:0.##} {obj.transform.position.y:0.##} {obj.transform.rotation.eulerAngles.z:0.##} {obj.GetComponent<Text>()?.text.Replace("\n", "")}"));
    }

    static void Build(string name)
    {
        // Called by LoadScene after the scene list has been cleared.
        sceneName = name;
        if (name == "MenuScene")
        {
            var marks = Enumerable.Range(1, 4).Select(i => Make("Chosen" + i, active: i == 1)).ToArray();
            foreach (var buttonName in new[] { "ButtonImage", "AdsButton", "space1", "space2", "space3", "space4" })
            {
                // All six menu buttons get the same script type and the same four marks; only
                // Chosen1 starts shown.
                var button = Make(buttonName).AddComponent<ButtonCLick>();
                (button.obj1, button.obj2, button.obj3, button.obj4) = (marks[0], marks[1], marks[2], marks[3]);
            }
            foreach (var labelName in new[] { "MoneyMenu", "BuyText1", "BuyText2", "BuyText3" })
                Label(labelName);
            return;
        }

        var rocket = Make("Rocket", 0, -4);
        rocket.tag = "Player";
        rocket.AddComponent<Collider2D>();
        var fire = Make("RocketImage", parent: rocket).AddComponent<FireChanger>();
        (fire.fire1, fire.fire2) = (Make("Fire1", parent: fire.gameObject), Make("Fire2", parent: fire.gameObject, active: false));
        var left = Make("ControllerLeft", -2, -4.5f);
        left.AddComponent<RocketController>();
        var right = Make("ControllerRight", 2, -4.5f);
        right.AddComponent<RocketController>();

        // Prefabs are assets, not scene objects: built, then taken out of the scene.
        var obstacle = Make("Obstacle");
        var part = Make("ObstaclePart", parent: obstacle);
        part.tag = "Finish";
        part.AddComponent<Collider2D>();
        var rocketBak = Make("RocketBak");
        rocketBak.AddComponent<Collider2D>();
        rocketBak.AddComponent<MoneyDestroyer>();
        rocketBak.AddComponent<Rotation>();
        // Once out of the scene list, these objects are neither found nor active and get no
        // messages. Copies made from them by Instantiate do join the scene.
        GameObject.sceneObjects.RemoveAll(o => o == obstacle || o == part || o == rocketBak);
        for (int i = 1; i <= 4; i++)
        {
            // Generators sit at x = 1.5i - 3.75, that is -2.25, -0.75, 0.75 and 2.25, all at y 6.
            var generator = Make("Generator" + i, 1.5f * i - 3.75f, 6).AddComponent<GenerationObjects>();
            (generator.obj, generator.BonusObj) = (obstacle.transform, rocketBak.transform);
        }

        var changer = Make("Background").AddComponent<TextureChanger>();
        var spaces = Enumerable.Range(1, 4).Select(i =>
        {
            var picture = Make("SpaceImage" + i);
            // Only copies of the picture made at run time are in the scene.
            GameObject.sceneObjects.Remove(picture);
            var space = Make("space" + i, parent: changer.gameObject, active: false);
            space.AddComponent<SpaceAnimation>().space = picture.transform;
            return space;
        }).ToArray();
        (changer.space1, changer.space2, changer.space3, changer.space4) = (spaces[0], spaces[1], spaces[2], spaces[3]);

        Label("Money");
        Label("Score");
        // The panel's children Replay and Home are hidden with it, since activeInHierarchy follows
        // the parent.
        var panel = Make("Panel", active: false);
        Make("Replay", parent: panel).AddComponent<ButtonCLick>();
        Make("Home", parent: panel).AddComponent<ButtonCLick>();

        var collision = rocket.AddComponent<ObjectCollision>();
        (collision.Panel, collision.obj, collision.obj1, collision.obj2) = (panel, rocket, left, right);
    }

    // A child sits where its parent is.
    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true)
    {
        var obj = new GameObject(name);
        // A child's local position stays zero, so x and y are used only for objects without a
        // parent.
        if (parent != null)
            obj.transform.parent = parent.transform;
        else
            obj.transform.position = new Vector3(x, y, 0);
        obj.SetActive(active);
        return obj;
    }

    static void Label(string name)
    {
        var label = Make(name);
        label.AddComponent<GetText>();
        label.AddComponent<Text>();
    }
}

/*
 * Drives the game from a console. It registers the scenes, loads the splash scene and runs one
 * frame, then reads commands from standard input until input ends or the game asks to quit. Each
 * command feeds the engine a gaze direction, a trigger press or release, an Escape release, a
 * server error or an opponent command, then advances fixed frames through Run. Run prints the
 * active scene's name whenever it changes. The static fields carry state between commands: the
 * last scene reported, and the remote player that is reused while it still exists.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the engine's part: loads the first scene, runs frames at a fixed step and hands the scripts
/// what the headset and the opponent's app would give, read as typed commands, one a line.
/// </summary>
static class Program
{
    /// <summary>
    /// Seconds per frame. wait turns seconds into a frame count with it, so wait 1 runs 10 frames
    /// and wait 0.04 rounds to 0 frames.
    /// </summary>
    const float step = 0.1f;

    /// <summary>
    /// Starts null, so the first frame always prints the scene name.
    /// </summary>
    static string scene;
    /// <summary>
    /// Remote player that opponent commands act on; it is replaced once it is no longer among the
    /// scene's NetworkCalls.
    /// </summary>
    static NetworkCalls opponent;

    static void Main()
    {
        // Must come before LoadScene, which looks up the scene's builder by name.
        Scenes.Register();
        Engine.LoadScene("SplashScene");
        // One frame so the splash objects start and the first scene name is printed before any
        // command is read.
        Run(1);
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            // Argument text after the command word, with its inner spaces kept, so look can name
            // objects such as Play Solo.
            string rest = line.Trim().Substring(words[0].Length).Trim();
            switch (words[0])
            {
                case "look":
                    Look(rest);
                    break;
                case "press":
                    // Trigger 0 is queued for the next frame only. press, wait, release therefore
                    // holds it across the waited frames.
                    Engine.ButtonDown(0);
                    Run(1);
                    break;
                case "release":
                    Engine.ButtonUp(0);
                    Run(1);
                    break;
                case "escape":
                    Engine.KeyUp(KeyCode.Escape);
                    Run(1);
                    break;
                case "wait":
                    float seconds;
                    // Invariant culture so 0.5 parses on any system locale; negative values are
                    // rejected.
                    if (float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0)
                    {
                        Run((int)Math.Round(seconds / step));
                    }
                    else
                    {
                        Console.WriteLine("wait takes a number of seconds");
                    }
                    break;
                case "opponent":
                    // Only the words after opponent are passed on.
                    Opponent(words.Skip(1).ToArray());
                    break;
                case "servererror":
                    if (NetworkManager.singleton == null)
                    {
                        Console.WriteLine("No network in this scene");
                        break;
                    }
                    // Reports a failure on a fresh connection with code 0, then gives the scene
                    // one frame to react.
                    NetworkManager.singleton.OnServerError(new NetworkConnection(), 0);
                    Run(1);
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("Unknown command: " + words[0]);
                    break;
            }
        }
        if (Application.quitRequested)
        {
            Console.WriteLine("The game quit");
        }
    }

    /// <summary>
    /// Stops early once quit is requested. A scene change made during a frame is printed right
    /// after that frame.
    /// </summary>
    static void Run(int frames)
    {
        for (int i = 0; i < frames && !Application.quitRequested; i++)
        {
            Engine.Frame(step);
            if (SceneManager.GetActiveScene().name != scene)
            {
                scene = SceneManager.GetActiveScene().name;
                Console.WriteLine("Scene: " + scene);
            }
        }
    }

    /// <summary>
    /// The head turns so that the camera faces the named object, at its collider when it has one.
    /// </summary>
    static void Look(string name)
    {
        // The scene builders put PlayerController on the camera, so its transform is the head to
        // turn.
        PlayerController head = Object.FindObjectOfType<PlayerController>();
        if (head == null)
        {
            Console.WriteLine("No head to turn in this scene");
            return;
        }
        Transform camera = head.transform;
        if (name == "away")
        {
            // Points the gaze straight up, away from the buttons placed in front, and runs a frame
            // so the change is handled.
            camera.forward = new Vector3(0, 1, 0);
            Run(1);
            return;
        }
        // Exact, case-sensitive match on the name; with duplicates the first one found is used.
        Transform target = Object.FindObjectsOfType<Transform>().FirstOrDefault(t => t.name == name);
        if (target == null)
        {
            Console.WriteLine("Nothing here is called " + name);
            return;
        }
        BoxCollider box = target.GetComponent<BoxCollider>();
        // Aims at the box centre offset from the position. A monster at (0,0,-10) with centre
        // (0,1,0), seen from (0,1.6,0), gives direction (0,-0.6,-10).
        camera.forward = target.position + (box != null ? box.center : new Vector3(0, 0, 0)) - camera.position;
        Run(1);
    }

    /// <summary>
    /// The opponent's app joins the game hosted here and sends its commands, which run on this host.
    /// </summary>
    static void Opponent(string[] words)
    {
        // Up to three integer arguments are parsed. count is the argument count, or -1 if a parsed
        // one is not an integer, so no case matches. For example, mob 1 2 gives count 2 and prints
        // the usage.
        int[] numbers = new int[3];
        int count = words.Length - 1;
        for (int i = 0; i < count && i < 3; i++)
        {
            if (!int.TryParse(words[i + 1], out numbers[i])) count = -1;
        }
        Action<NetworkCalls> command = null;
        // With no words the switch sees an empty string, which matches no case.
        switch (words.Length > 0 ? words[0] : "")
        {
            case "start" when count == 0:
                command = calls => calls.CmdStartGame();
                break;
            case "mob" when count == 3:
                command = calls => calls.CmdSpawnMob(numbers[0], numbers[1], numbers[2]);
                break;
            case "sound" when count == 3:
                command = calls => calls.CmdSpawnSound(numbers[0], numbers[1], numbers[2]);
                break;
            case "powerup" when count == 1:
                command = calls => calls.CmdUsePowerUp(numbers[0]);
                break;
            case "box" when count == 0:
                command = calls => calls.CmdSpawnBox();
                break;
        }
        if (command == null)
        {
            Console.WriteLine("Usage: opponent start | mob TYPE LOCATION ID | sound TYPE LOCATION ID | powerup TYPE | box");
            return;
        }
        // Checked after parsing, so usage errors are reported in any scene.
        if (SceneManager.GetActiveScene().name != "GameScene")
        {
            Console.WriteLine("No multiplayer game is hosted here");
            return;
        }
        // Contains is false both while opponent is null and after its object is gone, and only
        // then is a new remote player connected.
        if (!Object.FindObjectsOfType<NetworkCalls>().Contains(opponent))
        {
            opponent = NetworkManager.singleton.ConnectRemotePlayer().GetComponent<NetworkCalls>();
        }
        // The command method runs directly on this host, then one frame lets the scene react.
        command(opponent);
        Run(1);
    }

    /// <summary>
    /// What the player would see: texts are hidden with a disabled canvas on their object.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("Active scene: " + SceneManager.GetActiveScene().name);
        // Collider names, which are what the gaze ray can hit and what look can aim at, each
        // listed once.
        Console.WriteLine("Look at: " + string.Join(", ", Object.FindObjectsOfType<Collider>().Select(c => c.name).Distinct()));
        foreach (Text text in Object.FindObjectsOfType<Text>())
        {
            Canvas canvas = text.GetComponent<Canvas>();
            // A text counts as shown only while it is enabled and any Canvas on its own object is
            // enabled.
            if (text.enabled && (canvas == null || canvas.enabled))
            {
                // Newlines are escaped so each text stays on one output line.
                Console.WriteLine("Text " + text.name + ": " + text.text.Replace("\n", "\\n"));
            }
        }
        foreach (Canvas canvas in Object.FindObjectsOfType<Canvas>().Where(c => c.enabled))
        {
            Console.WriteLine("Canvas " + canvas.name);
        }
        foreach (MobBehaviour mob in Object.FindObjectsOfType<MobBehaviour>())
        {
            Vector3 position = mob.transform.position;
            // Invariant culture with one decimal, so output is the same on any locale.
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} at ({1:0.0}, {2:0.0}, {3:0.0})", mob.name, position.x, position.y, position.z));
        }
        // The game scene puts one LineRenderer on the camera for the aiming arc; only its point
        // count is printed.
        LineRenderer arc = Object.FindObjectOfType<LineRenderer>();
        if (arc != null)
        {
            Console.WriteLine("Arc: " + arc.positionCount + " points");
        }
    }
}

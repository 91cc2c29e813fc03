using System.Globalization;
using System.Reflection;
using LostPolygon.AndroidBluetoothMultiplayer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, as Unity's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example host's scenes, with the monsters' speed set by the test, and steps frames.
/// </summary>
public static class World
{
    public static float mobSpeed;

    /// <summary>
    /// A fresh process: the scenes registered, the named one loaded and its first frame run.
    /// </summary>
    public static void Start(string scene, string culture = "en-US")
    {
        Engine.Reset();
        AndroidBluetoothMultiplayer.Stop();
        foreach (System.Type type in typeof(GameHandler).Assembly.GetTypes())
        {
            FieldInfo created = type.GetField("created", BindingFlags.Static | BindingFlags.NonPublic);
            if (created != null) created.SetValue(null, false);
        }
        MenuHandler.FIRSTLOAD = true;
        Random.InitState(1);
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        mobSpeed = 1;
        Scenes.Register();
        Engine.AddScene("GameSceneSingleplayer", () => Game(true));
        Engine.AddScene("GameScene", () => Game(false));
        Engine.LoadScene(scene);
        Run(0.1f);
    }

    /// <summary>
    /// From the menu into a game, as the start buttons do.
    /// </summary>
    public static void StartGame(bool single, float speed = 1)
    {
        Start("MenuScene");
        mobSpeed = speed;
        if (single) Find<StartGameButtonSP>().Fire();
        else Find<StartGameButtonMP>().Fire();
        Run(2.5f);
    }

    /// <summary>
    /// Turns the head: the camera faces the named object, or along a direction.
    /// </summary>
    public static void Look(string name)
    {
        Transform camera = Find<PlayerController>().transform;
        Look(Named<Transform>(name).position - camera.position);
    }

    public static void Look(Vector3 direction)
    {
        Find<PlayerController>().transform.forward = direction;
    }

    /// <summary>
    /// The trigger pressed, or released, during the next frame.
    /// </summary>
    public static void Trigger(bool down)
    {
        if (down) Engine.ButtonDown(0);
        else Engine.ButtonUp(0);
        Run(0.1f);
    }

    public static void Run(float seconds)
    {
        for (int i = 0; i < (int)System.Math.Round(seconds * 10); i++) Engine.Frame(0.1f);
    }

    public static T Find<T>() where T : Object
    {
        return Object.FindObjectOfType<T>();
    }

    public static T Named<T>(string name) where T : Component
    {
        return System.Array.Find(Object.FindObjectsOfType<T>(), c => c.name == name);
    }

    public static string TextOf(string name)
    {
        return Named<Text>(name).text;
    }

    public static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.InRange(Vector3.Distance(expected, actual), 0, 0.01f);
    }

    public static string Scene()
    {
        return SceneManager.GetActiveScene().name;
    }

    static void Game(bool single)
    {
        Scenes.Game(single);
        Find<GameHandler>().defaultMoveSpeed = mobSpeed;
        Find<PowerUpSpawning>().powerUpMobSpeed = mobSpeed / 2;
    }
}

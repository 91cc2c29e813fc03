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
/// Builds the game's scenes from its classes with the fields a scene would set, and steps frames.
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
        Engine.AddScene("SplashScene", () => new GameObject("Splash").AddComponent<DisplaySplash>().displayTime = 1);
        Engine.AddScene("MenuScene", Menu);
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

    static GameObject With<T>(string name) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        gameObject.AddComponent<T>();
        return gameObject;
    }

    static void Button<T>(string name) where T : UIElement, new()
    {
        GameObject button = With<Text>(name);
        // Side by side high in front of the player, above the orbs' arcs.
        button.transform.position = new Vector3(2 * Object.FindObjectsOfType<UIElement>().Length, 6, 3);
        button.AddComponent<BoxCollider>();
        dynamic element = button.AddComponent<T>();
        element.holdTime = 1f;
        element.progressImage = new GameObject(name + " bar").AddComponent<Image>();
    }

    static void Head(GameObject camera)
    {
        camera.AddComponent<PlayerController>();
        CameraEffectFadeIn fade = camera.AddComponent<CameraEffectFadeIn>();
        fade.fadeImage = camera.AddComponent<Image>();
        fade.fadeTime = 1;
    }

    static void Menu()
    {
        Head(new GameObject("Camera"));
        GameObject player = Engine.Prefab("Player");
        player.AddComponent<NetworkCalls>();
        new GameObject("Manager").AddComponent<Manager>().playerPrefab = player;
        new GameObject("Emitter").AddComponent<NetworkCallEmitter>();
        new GameObject("Receiver").AddComponent<NetworkCallReceiver>().box = Engine.Prefab("Box");
        new GameObject("Bluetooth").AddComponent<HostBluetoothServer>();
        new GameObject("Game mode").AddComponent<GameModeInfo>();
        new GameObject("Menu").AddComponent<MenuHandler>();
        With<Canvas>("Loading").AddComponent<PromptLoading>();
        Button<StartGameButtonSP>("Play Solo");
        Button<StartGameButtonMP>("Play Multiplayer");
        Button<CouchModeButton>("Couch Mode");
        Button<ToggleBluetooth>("Bluetooth");
        Button<ToggleNetwork>("Network");
        Button<ShowCreditsButton>("Show Credits");
        With<Text>("Credits").AddComponent<Credits>().displayTime = 1;
        With<Text>("Bluetooth description").AddComponent<DisableNetworkDescription>().activeOnBluetooth = true;
        With<Text>("Network description").AddComponent<DisableNetworkDescription>();
        With<Text>("Best").AddComponent<DisplayHighscore>();
        With<Text>("Language").AddComponent<DisplaySystemLanguage>();
        With<Text>("Title").AddComponent<Translation>().wordKey = "1.2.3";
        With<Text>("FPS").AddComponent<FPSDisplay>().timeToCount = 0.55f;
    }

    static void Game(bool single)
    {
        GameObject tripod = new GameObject("Tripod");
        GameObject camera = new GameObject("Camera");
        Head(camera);
        camera.AddComponent<CameraEffectDarken>().darkenImage = new GameObject("Darken").AddComponent<Image>();
        camera.AddComponent<LineRenderer>();
        BentLaser laser = camera.AddComponent<BentLaser>();
        laser.launcher = camera.transform;
        laser.fireStrenght = 10;
        laser.iterations = 30;
        laser.displayLength = 1;
        GameObject orb = Engine.Prefab("Orb");
        orb.AddComponent<Orb>().lifeTime = 3;
        camera.GetComponent<PlayerController>().orb = orb;

        GameObject message = With<Text>("Message");
        GameHandler gameHandler = single ? message.AddComponent<GameHandlerSP>() : message.AddComponent<GameHandler>();
        gameHandler.defaultMoveSpeed = mobSpeed;
        gameHandler.startAmmunition = 10;
        gameHandler.gameLength = 60;
        gameHandler.messageDisplay = message.AddComponent<Canvas>();
        gameHandler.message = message.GetComponent<Text>();

        if (single)
        {
            SpawningAI spawningAI = new GameObject("AI").AddComponent<SpawningAI>();
            spawningAI.spawnCost = 5;
            spawningAI.ammunitionUpgrade = 5;
            Button<PlayButton>("Play");
        }
        else
        {
            GameObject soundy = Engine.Prefab("Soundy");
            soundy.AddComponent<AudioSource>();
            Soundy sound = soundy.AddComponent<Soundy>();
            sound.distance = 5;
            sound.lifeTime = 3;
            new GameObject("Sounds").AddComponent<SoundySpawning>().soundy = sound;
        }

        MobSpawning mobSpawning = new GameObject("Mobs").AddComponent<MobSpawning>();
        mobSpawning.spawnDistance = 10;
        mobSpawning.enemyType1 = Mob(1);
        mobSpawning.enemyType2 = Mob(2);
        mobSpawning.enemyType3 = Mob(3);
        mobSpawning.enemyType4 = Mob(4);

        GameObject wall = new GameObject("Wall");
        wall.SetActive(false);
        PowerUpSpawning powerUps = new GameObject("PowerUps").AddComponent<PowerUpSpawning>();
        powerUps.cameraTripod = tripod;
        powerUps.walls = new[] { wall };
        powerUps.rotationSpeed = 90;
        powerUps.powerUpMobSpeed = mobSpeed / 2;
        GameObject audio = With<AudioSource>("Audio");
        audio.AddComponent<AudioController>().powerUpSound = audio.GetComponent<AudioSource>();

        Button<ReplayButton>("Replay");
        Button<ExitButton>("Exit");
        With<Canvas>("Exit prompt").AddComponent<PromptExit>().promptTime = 2;
        With<Canvas>("Loading").AddComponent<PromptLoading>();
        With<Text>("Time").AddComponent<UpdateTimerDisplay>();
        With<Text>("Ammunition").AddComponent<UpdateAmmunitionDisplay>();
        RotatingDisplay display = With<Text>("Display").AddComponent<RotatingDisplay>();
        display.player = camera.transform;
        display.rotationSpeed = 5;
    }

    static GameObject Mob(int type)
    {
        GameObject mob = Engine.Prefab("Monster " + type);
        mob.AddComponent<BoxCollider>();
        MobBehaviour behaviour = mob.AddComponent<MobBehaviour>();
        behaviour.health = type == 4 ? 3 : 1;
        behaviour.harmless = type == 2;
        return mob;
    }
}

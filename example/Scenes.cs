/*
 * Builds the four loadable scenes in code by creating objects, adding the game's components and
 * setting their public fields as a scene file would. Register maps each scene name to a builder
 * that the engine runs on load, so every component and field is in place before Awake and Start.
 * Small helpers create a named object with one component, a translated label, a gaze button in a
 * row, or a prompt with its own Canvas. The two game scenes share Game: single play adds a
 * spawning AI and a Play button, multiplayer adds opponent sounds.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's four scenes, built from its classes with the fields a scene would set. Art is a blank
/// placeholder: images without a picture.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The splash scene holds only the splash object, shown for displayTime 1.
        Engine.AddScene("SplashScene", () => new GameObject("Splash").AddComponent<DisplaySplash>().displayTime = 1);
        Engine.AddScene("MenuScene", Menu);
        Engine.AddScene("GameSceneSingleplayer", () => Game(true));
        Engine.AddScene("GameScene", () => Game(false));
    }

    /// <summary>
    /// Every helper starts here: a named object carrying one component of type T.
    /// </summary>
    static GameObject With<T>(string name) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        gameObject.AddComponent<T>();
        return gameObject;
    }

    /// <summary>
    /// A Text with a Translation holding wordKey. It is named Label plus the key unless a name is
    /// given, and show and look use that name.
    /// </summary>
    static GameObject Label(string wordKey, string name = null)
    {
        GameObject label = With<Text>(name ?? "Label " + wordKey);
        label.AddComponent<Translation>().wordKey = wordKey;
        return label;
    }

    /// <summary>
    /// The button is placed before its UIElement is added, so the count excludes itself: the first
    /// button sits at x 0, the second at x 2, and so on.
    /// </summary>
    static void Button<T>(string name, string wordKey = null) where T : UIElement, new()
    {
        // Buttons without a word key get a plain Text named as given.
        GameObject button = wordKey == null ? With<Text>(name) : Label(wordKey, name);
        // Side by side high in front of the player, above the orbs' arcs.
        button.transform.position = new Vector3(2 * Object.FindObjectsOfType<UIElement>().Length, 6, 3);
        // The collider is what the gaze ray hits to pick this button.
        button.AddComponent<BoxCollider>();
        // dynamic binds holdTime and progressImage on the concrete T at run time; a T lacking
        // either would throw here.
        dynamic element = button.AddComponent<T>();
        element.holdTime = 1f;
        element.progressImage = new GameObject(name + " bar").AddComponent<Image>();
    }

    /// <summary>
    /// The prompt's own Canvas is the one Show checks, so its text counts as visible only while
    /// that canvas is enabled.
    /// </summary>
    static T Prompt<T>(string name, string wordKey) where T : Component, new()
    {
        GameObject prompt = Label(wordKey, name);
        prompt.AddComponent<Canvas>();
        return prompt.AddComponent<T>();
    }

    static void Head(GameObject camera)
    {
        // At eye height above the player, who stands at the origin.
        camera.transform.position = new Vector3(0, 1.6f, 0);
        // Camera at (0,1.6,0) looking along +z. The fade image starts at alpha 1 and drops by
        // deltaTime/fadeTime, so with fadeTime 1 it clears in 10 frames of 0.1 s.
        camera.AddComponent<PlayerController>();
        CameraEffectFadeIn fade = camera.AddComponent<CameraEffectFadeIn>();
        fade.fadeImage = camera.AddComponent<Image>();
        fade.fadeTime = 1;
    }

    static void Menu()
    {
        Head(new GameObject("Camera"));
        // A prefab is only copied, never updated. NetworkCalls on it lets the opponent command
        // fetch NetworkCalls from a spawned player.
        GameObject player = Engine.Prefab("Player");
        player.AddComponent<NetworkCalls>();
        new GameObject("Manager").AddComponent<Manager>().playerPrefab = player;
        new GameObject("Emitter").AddComponent<NetworkCallEmitter>();
        new GameObject("Receiver").AddComponent<NetworkCallReceiver>().box = Engine.Prefab("Box");
        new GameObject("Bluetooth server").AddComponent<HostBluetoothServer>();
        new GameObject("Game mode").AddComponent<GameModeInfo>();
        new GameObject("Menu").AddComponent<MenuHandler>();
        Prompt<PromptLoading>("Loading", "3.1.1");
        Button<StartGameButtonSP>("Play Solo", "1.2.3");
        Button<StartGameButtonMP>("Play Multiplayer", "1.3.7");
        Button<CouchModeButton>("Couch Mode");
        Button<ToggleBluetooth>("Bluetooth", "1.3.2");
        Button<ToggleNetwork>("Network", "1.3.3");
        Button<ShowCreditsButton>("Show Credits", "1.5.1");
        With<Text>("Credits").AddComponent<Credits>().displayTime = 1;
        Label("1.3.5", "Bluetooth description").AddComponent<DisableNetworkDescription>().activeOnBluetooth = true;
        Label("1.3.6", "Network description").AddComponent<DisableNetworkDescription>();
        With<Text>("Best").AddComponent<DisplayHighscore>();
        With<Text>("Language").AddComponent<DisplaySystemLanguage>();
        // Static menu texts, each a label named after its key.
        foreach (string wordKey in new[] { "1.1.1", "1.1.2", "1.1.3", "1.1.4", "1.1.5", "1.2.1", "1.2.2", "1.3.1", "1.3.4", "1.3.8", "1.4.1" })
        {
            Label(wordKey);
        }
        With<Text>("FPS").AddComponent<FPSDisplay>().timeToCount = 0.55f;
    }

    public static void Game(bool single)
    {
        // An empty object, referenced only by PowerUpSpawning.
        GameObject tripod = new GameObject("Tripod");
        GameObject camera = new GameObject("Camera");
        Head(camera);
        camera.AddComponent<CameraEffectDarken>().darkenImage = new GameObject("Darken").AddComponent<Image>();
        // BentLaser draws its arc on this LineRenderer. Shoot launches orbs at fireStrenght times
        // the camera's forward, here 10 units a second.
        camera.AddComponent<LineRenderer>();
        BentLaser laser = camera.AddComponent<BentLaser>();
        laser.launcher = camera.transform;
        laser.fireStrenght = 10;
        laser.iterations = 30;
        laser.displayLength = 1;
        GameObject orb = Engine.Prefab("Orb");
        orb.AddComponent<Orb>().lifeTime = 3;
        // PlayerController.Shoot copies this prefab; each orb is removed after lifeTime 3 s.
        camera.GetComponent<PlayerController>().orb = orb;

        GameObject message = With<Text>("Message");
        // Text and Canvas share the Message object, and ShowMessage enables that canvas.
        GameHandler gameHandler = single ? message.AddComponent<GameHandlerSP>() : message.AddComponent<GameHandler>();
        gameHandler.defaultMoveSpeed = 1;
        gameHandler.startAmmunition = 10;
        // Only the multiplayer clock counts down from this; single play resets time to 0 and
        // counts up.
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
            // Soundy.SetUp plays the AudioSource on its own object and places it 5 units along the
            // given direction, removed after 3 s.
            GameObject soundy = Engine.Prefab("Soundy");
            soundy.AddComponent<AudioSource>();
            Soundy sound = soundy.AddComponent<Soundy>();
            sound.distance = 5;
            sound.lifeTime = 3;
            new GameObject("Sounds").AddComponent<SoundySpawning>().soundy = sound;
        }

        // Monsters are set up at -direction × 10, that is 10 units out, and walk toward the
        // origin.
        MobSpawning mobSpawning = new GameObject("Mobs").AddComponent<MobSpawning>();
        mobSpawning.spawnDistance = 10;
        mobSpawning.enemyType1 = Mob(1);
        mobSpawning.enemyType2 = Mob(2);
        mobSpawning.enemyType3 = Mob(3);
        mobSpawning.enemyType4 = Mob(4);

        // Inactive from the start, so the engine neither wakes nor updates it while it stays so.
        GameObject wall = new GameObject("Wall");
        wall.SetActive(false);
        PowerUpSpawning powerUps = new GameObject("PowerUps").AddComponent<PowerUpSpawning>();
        powerUps.cameraTripod = tripod;
        powerUps.walls = new[] { wall };
        powerUps.rotationSpeed = 90;
        powerUps.powerUpMobSpeed = 0.5f;
        // The controller plays the AudioSource on its own object.
        GameObject audio = With<AudioSource>("Audio");
        audio.AddComponent<AudioController>().powerUpSound = audio.GetComponent<AudioSource>();

        Button<ReplayButton>("Replay", "2.1.4");
        Button<ExitButton>("Exit", "2.2.1");
        Prompt<PromptExit>("Exit prompt", "3.1.2").promptTime = 2;
        Prompt<PromptLoading>("Loading", "3.1.1");
        Label(single ? "2.1.5" : "2.1.8");
        With<Text>("Time").AddComponent<UpdateTimerDisplay>();
        Label("2.1.1");
        With<Text>("Ammunition").AddComponent<UpdateAmmunitionDisplay>();
        RotatingDisplay display = With<Text>("Display").AddComponent<RotatingDisplay>();
        display.player = camera.transform;
        display.rotationSpeed = 5;
    }

    static GameObject Mob(int type)
    {
        GameObject mob = Engine.Prefab("Monster " + type);
        // A cardboard figure two units tall, standing on the ground.
        BoxCollider box = mob.AddComponent<BoxCollider>();
        // A box from y 0 to 2 in local space, centred at height 1; look aims at that centre.
        box.center = new Vector3(0, 1, 0);
        box.size = new Vector3(1, 2, 1);
        MobBehaviour behaviour = mob.AddComponent<MobBehaviour>();
        // Type 4 takes three hits, the others one.
        behaviour.health = type == 4 ? 3 : 1;
        // Type 2 is harmless until hit: the first hit only turns it harmful, so two hits kill it.
        behaviour.harmless = type == 2;
        return mob;
    }
}

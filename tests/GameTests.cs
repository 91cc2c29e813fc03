/*
 * Plays the game end to end through the World helpers. Each test starts the game or menu scene and
 * acts on it by calling the scripts' own methods (buttons, spawners, power-ups, network commands)
 * and by aiming and pulling the trigger. It then lets time run with Run and checks the shown
 * texts, the static GameHandler.gameState, the stored best time and the objects that
 * FindObjectsOfType still finds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static World;

public class GameTests
{
    static MobBehaviour[] Mobs()
    {
        // Only monsters on active objects are counted; one queued by Destroy is still counted
        // until the queue is handled.
        return Object.FindObjectsOfType<MobBehaviour>();
    }

    /// <summary>
    /// The orb leaves on release, so a shot is a press followed at once by a release, with no time
    /// run between.
    /// </summary>
    static void Shoot(Vector3 direction)
    {
        Look(direction);
        Trigger(true);
        Trigger(false);
    }

    [Fact]
    public void SinglePlayerGameRunsFromPlayToGameOverAndReplay()
    {
        StartGame(true);
        Assert.Equal("Welcome to the\nHaunted Woods", TextOf("Message"));
        Find<PlayButton>().OnLookAt();
        Run(1.1f);
        Assert.Equal(GameHandler.GAMESTATES.PLAY, GameHandler.gameState);
        Assert.False(Named<Canvas>("Message").enabled);

        Run(5.5f);
        Assert.Single(Mobs());
        // The clock shows whole seconds of play, so 5.5 s of play reads 00:05.
        Assert.Equal("00:05 ", TextOf("Time"));
        Assert.Equal("10 ", TextOf("Ammunition"));

        Run(15);
        Assert.Equal(GameHandler.GAMESTATES.ENDED, GameHandler.gameState);
        Assert.Equal("Game Over\nYou lasted 00:14", TextOf("Message"));
        // The best time is stored as whole seconds, the same 14 the message shows.
        Assert.Equal(14, PlayerPrefs.GetInt(Keys.HIGHSCORE_KEY, 0));

        Find<ReplayButton>().Fire();
        Run(0.1f);
        Assert.Equal(GameHandler.GAMESTATES.PLAY, GameHandler.gameState);
        // Run(0.1f) lets the destroyed monsters of the last round go before they are counted.
        Assert.Empty(Mobs());
        Assert.Equal("00:00 ", TextOf("Time"));
    }

    [Fact]
    public void BestTimeIsKeptOnlyWhenBeaten()
    {
        StartGame(true);
        PlayerPrefs.SetInt(Keys.HIGHSCORE_KEY, 20);
        PlayerPrefs.SetString(Keys.HIGHSCORE_STRING_KEY, "00:20");
        Find<PlayButton>().Fire();
        Run(20);
        Assert.Equal(GameHandler.GAMESTATES.ENDED, GameHandler.gameState);
        // With 20 stored beforehand, a game that ends within 20 s of play does not overwrite the
        // stored text.
        Assert.Equal("00:20", PlayerPrefs.GetString(Keys.HIGHSCORE_STRING_KEY, ""));
    }

    [Fact]
    public void PlayOnlyFromWaitingAndReplayOnlyAfterTheEnd()
    {
        StartGame(true);
        // Replay is called before any game has ended, so the state must stay WAITING.
        Find<GameHandler>().Replay();
        Assert.Equal(GameHandler.GAMESTATES.WAITING, GameHandler.gameState);

        Find<PlayButton>().OnLookAt();
        Run(20);
        // The button stays held, calling Play every frame, yet the ended game stays ended.
        Assert.Equal(GameHandler.GAMESTATES.ENDED, GameHandler.gameState);
    }

    [Fact]
    public void SpawningAIWeighsTypesAndAddsAmmunitionAndSpeedWithEachUpgrade()
    {
        StartGame(true, 0);
        Find<PlayButton>().Fire();
        Run(29.5f);
        // Five monsters by 29.5 s fits one every 5 s, and ammunition is still 10 until the upgrade
        // at 30 s adds 5.
        Assert.Equal(5, Mobs().Length);
        Assert.Equal("10 ", TextOf("Ammunition"));

        Run(0.6f);
        Assert.Equal("15 ", TextOf("Ammunition"));
        Run(13.5f);
        // After the first upgrade a monster comes every 4 s instead of 5.
        Assert.Equal(9, Mobs().Length);

        Run(200);
        // Monsters are counted per type by the name prefix, "Monster 1" to "Monster 4". After 200
        // s every type has appeared, type 1 most often and type 3 least.
        int[] counts = Enumerable.Range(1, 4).Select(type => Mobs().Count(m => m.name.StartsWith("Monster " + type))).ToArray();
        Assert.All(counts, count => Assert.True(count > 0));
        Assert.Equal(counts.Max(), counts[0]);
        Assert.Equal(counts.Min(), counts[2]);
    }

    [Fact]
    public void CouchModeSpawnsNoMonsterFromBehind()
    {
        StartGame(true, 0);
        Find<PlayButton>().Fire();
        Run(60);
        // Without couch mode, at least one monster has come from behind the player, that is, at
        // negative z.
        Assert.Contains(Mobs(), m => m.transform.position.z < 0);

        Start("MenuScene");
        Find<CouchModeButton>().Fire();
        Find<StartGameButtonSP>().Fire();
        // Leaving the menu takes a moment before the game scene's play button exists, so 2.5 s are
        // run first.
        Run(2.5f);
        Find<PlayButton>().Fire();
        Run(60);
        Assert.DoesNotContain(Mobs(), m => m.transform.position.z < 0);
    }

    [Fact]
    public void MobSpawningPlacesEachLocationOnItsAxisOnlyDuringPlay()
    {
        StartGame(true);
        MobSpawning mobSpawning = Find<MobSpawning>();
        // Spawning while the game waits for play adds no monster.
        mobSpawning.SpawnMob(1, 1, 0);
        Run(0.1f);
        Assert.Empty(Mobs());

        Find<PlayButton>().Fire();
        for (int location = 1; location <= 4; location++) mobSpawning.SpawnMob(4, location, location);
        MobBehaviour[] mobs = Mobs();
        // Locations 1 to 4 lie 10 units out on +z, +x, -z and -x in that order, and each monster
        // faces the player at the origin: location 1 faces -z.
        Near(new Vector3(0, 0, 10), mobs[0].transform.position);
        Near(new Vector3(10, 0, 0), mobs[1].transform.position);
        Near(new Vector3(0, 0, -10), mobs[2].transform.position);
        Near(new Vector3(-10, 0, 0), mobs[3].transform.position);
        Near(new Vector3(0, 0, -1), mobs[0].transform.forward);
        Run(1);
        // In 1 s the monster at z 10 has walked 1 unit toward the player.
        Near(new Vector3(0, 0, 9), mobs[0].transform.position);
    }

    [Fact]
    public void HeldTriggerShowsTheArcAndReleaseShootsAnOrbForOneAmmunition()
    {
        StartGame(true);
        Find<PlayButton>().Fire();
        LineRenderer arc = Find<LineRenderer>();
        Look(new Vector3(0, 1, 1));
        Trigger(true);
        Run(0.5f);
        // While the trigger is held the arc has more than two points. After release it is back to
        // two, one orb exists and the ammunition drops from 10 to 9.
        Assert.True(arc.positionCount > 2);

        Trigger(false);
        Assert.Equal(2, arc.positionCount);
        Assert.Single(Object.FindObjectsOfType<Orb>());
        Assert.Equal("9 ", TextOf("Ammunition"));

        Run(3);
        Assert.Empty(Object.FindObjectsOfType<Orb>());
        // Nine more uses bring the ammunition from 9 to 0, after which a shot launches no orb.
        for (int i = 0; i < 9; i++) Find<GameHandler>().UseAmmunition();
        Shoot(new Vector3(0, 1, 1));
        Assert.Empty(Object.FindObjectsOfType<Orb>());
    }

    [Fact]
    public void AnOrbKillsAOneHitMonsterWhileAStrongerOneTakesThree()
    {
        StartGame(true, 0);
        Find<PlayButton>().Fire();
        MobSpawning mobSpawning = Find<MobSpawning>();
        mobSpawning.SpawnMob(1, 1, 1);
        mobSpawning.SpawnMob(4, 2, 2);
        Shoot(new Vector3(0, 1, 1));
        Shoot(new Vector3(1, 1, 0));
        Shoot(new Vector3(1, 1, 0));
        Run(1.5f);
        // The type-1 monster at +z dies from one shot, while the type-4 monster at +x survives two
        // and dies on the third.
        Assert.StartsWith("Monster 4", Assert.Single(Mobs()).name);

        Shoot(new Vector3(1, 1, 0));
        Run(1.5f);
        Assert.Empty(Mobs());
        Assert.Equal(GameHandler.GAMESTATES.PLAY, GameHandler.gameState);
    }

    [Fact]
    public void AHarmlessMonsterTurnsHarmfulWhenHitAndOtherwiseOnlyVanishesAtThePlayer()
    {
        StartGame(false, 0);
        Find<GameHandler>().Play();
        MobSpawning mobSpawning = Find<MobSpawning>();
        mobSpawning.SpawnMob(2, 1, 1);
        mobSpawning.SpawnMob(2, 2, 2);
        Shoot(new Vector3(0, 1, 1));
        Run(1.5f);
        // Only the monster that was shot lost its harmlessness; the one at +x was never hit.
        Assert.Equal(new[] { false, true }, Mobs().Select(m => m.harmless));

        Mobs()[1].ChangeSpeed(10);
        Run(1);
        // The harmless monster, sped up, reaches the player without ending the game; the one that
        // was hit ends it.
        Assert.Equal(GameHandler.GAMESTATES.PLAY, GameHandler.gameState);
        Assert.Single(Mobs()).ChangeSpeed(10);
        Run(1);
        Assert.Equal(GameHandler.GAMESTATES.ENDED, GameHandler.gameState);
    }

    [Fact]
    public void PowerUpsSlowMonstersTurnTheTripodAndDarkenWithWallsUntilTheyEnd()
    {
        StartGame(true);
        Find<PlayButton>().Fire();
        Find<MobSpawning>().SpawnMob(1, 1, 0);
        PowerUpSpawning powerUps = Find<PowerUpSpawning>();
        Run(0.1f);

        powerUps.ActivatePowerUp(1);
        Assert.True(Find<AudioController>().powerUpSound.isPlaying);
        Run(1);
        Assert.Equal(9.4f, Mobs()[0].transform.position.z, 2);
        Run(5);
        Assert.InRange(Mobs()[0].transform.position.z, 6.35f, 6.5f);

        Transform tripod = Object.FindObjectsOfType<Transform>().First(t => t.name == "Tripod");
        powerUps.ActivatePowerUp(2);
        Run(1.5f);
        // After the second power-up the tripod faces +x.
        Assert.Equal(1, tripod.forward.x, 2);

        Image darken = Named<Image>("Darken");
        GameObject wall = powerUps.walls[0];
        powerUps.ActivatePowerUp(3);
        Run(0.1f);
        // The third power-up darkens the view to alpha 0.8 and raises the walls, and 10 s later
        // both are undone.
        Assert.Equal(0.8f, darken.color.a, 2);
        Assert.True(wall.activeSelf);
        Run(10);
        Assert.Equal(0, darken.color.a);
        Assert.False(wall.activeSelf);

        // Walls and slowed monsters end even when another power-up follows before their time is up.
        StartGame(true);
        Find<PlayButton>().Fire();
        Find<MobSpawning>().SpawnMob(1, 1, 0);
        powerUps = Find<PowerUpSpawning>();
        Run(0.1f);
        powerUps.ActivatePowerUp(3);
        powerUps.ActivatePowerUp(1);
        powerUps.ActivatePowerUp(2);
        Run(6);
        float z = Mobs()[0].transform.position.z;
        Run(0.1f);
        // The monster moves 0.1 units in 0.1 s, back to 1 unit per second, so the slow ended even
        // though two more power-ups followed it.
        Assert.Equal(0.1f, z - Mobs()[0].transform.position.z, 2);
        Run(5);
        Assert.False(powerUps.walls[0].activeSelf);
    }

    [Fact]
    public void LeavingByGazeHoldOrTwoTriggersWithinThePromptReturnsToTheMenu()
    {
        StartGame(true);
        Find<ExitButton>().OnLookAt();
        Run(1.1f);
        // A gaze held 1.1 s on the exit button starts the load, and the menu scene is active 2.1 s
        // later.
        Assert.True(Find<GameHandler>().IsLoading());
        Run(2.1f);
        Assert.Equal("MenuScene", Scene());

        StartGame(true);
        ExitButton exit = Find<ExitButton>();
        exit.Fire();
        Run(2.1f);
        // A single press shows the prompt, which hides itself within 2.1 s. A second press within
        // 1 s of showing it leaves the game.
        Assert.False(Named<Canvas>("Exit prompt").enabled);
        exit.Fire();
        Assert.True(Named<Canvas>("Exit prompt").enabled);
        Run(1);
        exit.Fire();
        Assert.True(Find<GameHandler>().IsLoading());
        Run(2.1f);
        Assert.Equal("MenuScene", Scene());
    }

    [Fact]
    public void ExitLoadsTheMenuOnlyOnce()
    {
        StartGame(true);
        Find<GameHandler>().Exit();
        Run(1);
        Find<GameHandler>().Exit();
        Run(1.5f);
        MenuHandler menu = Find<MenuHandler>();
        Run(2);
        // The same MenuHandler is found 2 s later, so the second Exit did not load the menu again.
        Assert.Same(menu, Find<MenuHandler>());
    }

    [Fact]
    public void MultiplayerHostRunsTheOpponentsCommandsAndCountsDownToVictory()
    {
        StartGame(false);
        Assert.Equal("Waiting for opponent", TextOf("Message"));
        // The opponent's NetworkCalls lives on the clone that ConnectRemotePlayer makes, so its
        // commands run on this host.
        NetworkCalls opponent = Find<Manager>().ConnectRemotePlayer().GetComponent<NetworkCalls>();
        opponent.CmdStartGame();
        Assert.Equal(GameHandler.GAMESTATES.PLAY, GameHandler.gameState);

        opponent.CmdSpawnMob(2, 2, 7);
        opponent.CmdSpawnSound(1, 2, 0);
        opponent.CmdSpawnBox();
        opponent.CmdUsePowerUp(3);
        Run(1);
        // The opponent's monster starts 10 units out at location 2 on +x and has walked to x 9
        // after 1 s.
        Near(new Vector3(9, 0, 0), Mobs()[0].transform.position);
        Near(new Vector3(5, 0, 0), Find<Soundy>().transform.position);
        Assert.True(Find<Soundy>().GetComponent<AudioSource>().isPlaying);
        Near(new Vector3(0, 5, 0), Named<Transform>("Box(Clone)").position);
        Assert.True(Named<Image>("Darken").color.a > 0);
        // In multiplayer the clock counts down from a minute, so 1 s in it reads 00:59.
        Assert.Equal("00:59 ", TextOf("Time"));

        Object.Destroy(Mobs()[0].gameObject);
        Run(3);
        Assert.Null(Find<Soundy>());
        Run(56.1f);
        // Counting 1 + 3 + 56.1 s makes 60.1 s, just past the minute, and surviving it wins.
        Assert.Equal(GameHandler.GAMESTATES.ENDED, GameHandler.gameState);
        Assert.Equal("Victory", TextOf("Message"));

        Find<ReplayButton>().Fire();
        opponent.CmdSpawnMob(1, 1, 8);
        Run(10);
        Assert.Equal("Defeat", TextOf("Message"));
    }

    [Fact]
    public void ServerErrorReturnsToTheMenuOnlyFromTheMultiplayerGame()
    {
        Start("MenuScene");
        // A server error in the menu or in a single-player game is ignored, but in a multiplayer
        // game it loads the menu.
        Find<Manager>().OnServerError(null, 1);
        StartGame(true);
        Find<Manager>().OnServerError(null, 1);
        Assert.False(Find<GameHandler>().IsLoading());

        StartGame(false);
        Find<Manager>().OnServerError(null, 1);
        Run(2.1f);
        Assert.Equal("MenuScene", Scene());
    }

    [Fact]
    public void ArcIsPredictedWhileAimingAndStopsAtACollider()
    {
        StartGame(true);
        BentLaser laser = Find<BentLaser>();
        LineRenderer line = Find<LineRenderer>();
        laser.TogglePrediction(true);
        Run(0.1f);
        // While predicting, the arc is drawn with 30 points.
        Assert.Equal(30, line.positionCount);

        GameObject box = new GameObject("Box");
        box.AddComponent<BoxCollider>();
        box.transform.position = new Vector3(0, 1.6f, 3);
        Run(0.1f);
        // A box at (0, 1.6, 3) in the arc's path cuts it to 8 points; the box is picked up by the
        // next frame's raycasts.
        Assert.Equal(8, line.positionCount);

        laser.TogglePrediction(false);
        Run(0.1f);
        Assert.Equal(2, line.positionCount);
    }

    [Fact]
    public void FrameRateIsCountedPerWindowAndDisplaysTurnWithTheHeading()
    {
        Start("MenuScene");
        Run(0.4f);
        // The text is empty at 0.4 s and set by 0.5 s, so the rate is written once per window
        // rather than every frame.
        Assert.Equal("", Named<Text>("FPS").text);
        Run(0.1f);
        Assert.Equal("FPS: 10", Named<Text>("FPS").text);

        StartGame(true);
        Transform camera = Named<Transform>("Camera");
        // Facing (1, 1, 0) is stored as pitch -45 and yaw 90. The display, 3 s later, faces +x
        // level, turning with the yaw but not the pitch.
        camera.forward = new Vector3(1, 1, 0);
        Run(3);
        Vector3 display = Named<Transform>("Display").forward;
        Assert.Equal(1, display.x, 1);
        Assert.Equal(0, display.y, 3);
    }
}

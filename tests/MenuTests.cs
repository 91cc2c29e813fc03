using System.Collections.Generic;
using LostPolygon.AndroidBluetoothMultiplayer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static World;

public class MenuTests
{
    [Fact]
    public void SplashOpensTheMenuAfterItsDisplayTimeAndEscapeQuits()
    {
        Start("SplashScene");
        // Start already ran 0.1 s, so this check is at 0.8 s and the splash is still expected; the
        // next Run brings the total to 1.1 s.
        Run(0.7f);
        Assert.Equal("SplashScene", Scene());
        Run(0.3f);
        Assert.Equal("MenuScene", Scene());

        // A fresh Start is needed so Escape is tested on a new splash, not on the menu already
        // opened.
        Start("SplashScene");
        Engine.KeyUp(KeyCode.Escape);
        Run(0.1f);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void TextsFollowTheSystemLanguage()
    {
        Start("MenuScene");
        Assert.Equal("Play Solo", TextOf("Play Solo"));
        Assert.Equal("English", TextOf("Language"));
        Assert.Equal("Couch Mode\nOff", TextOf("Couch Mode"));

        // The culture argument sets CurrentUICulture, which switches every menu text checked
        // below.
        Start("MenuScene", "zh-CN");
        Assert.Equal("独自玩", TextOf("Play Solo"));
        Assert.Equal("Chinese", TextOf("Language"));
        Assert.Equal("00:00 分钟", TextOf("Best"));
        // An unknown key is expected to throw rather than fall back to some default text.
        Assert.Throws<KeyNotFoundException>(() => Language.GetWord("9.9.9"));
    }

    [Fact]
    public void MenuShowsTheBestTimeOnceASinglePlayerGameStoredOne()
    {
        Start("MenuScene");
        // After Start no best time is stored, so only the empty time field shows.
        Assert.Equal("00:00 ", TextOf("Best"));

        // StartGame fires the single-player button and waits 2.5 s. PlayButton then starts play,
        // and Run(20) advances 200 frames.
        StartGame(true);
        Find<PlayButton>().Fire();
        Run(20);
        Find<GameHandler>().Exit();
        Run(2.5f);

        Assert.Equal("MenuScene", Scene());
        // The expected time rests on the random seed 1 and monster speed 1 that Start sets.
        Assert.Equal("00:14 ", TextOf("Best"));
    }

    [Fact]
    public void CouchModeTogglesOncePerGazeAndIsKeptIntoTheGame()
    {
        Start("MenuScene");
        CouchModeButton button = Find<CouchModeButton>();
        // Holding the gaze for 3 s must toggle only once, not again on every second that passes.
        button.OnLookAt();
        Run(3);
        Assert.True(Find<GameModeInfo>().couchMode);
        Assert.Equal("Couch Mode\nOn", TextOf("Couch Mode"));

        // Looking away resets the gaze, so a second look of 1.1 s toggles again. Fire toggles at
        // once, without any gaze.
        button.OnLookAway();
        button.OnLookAt();
        Run(1.1f);
        Assert.False(Find<GameModeInfo>().couchMode);
        button.Fire();
        Assert.True(Find<GameModeInfo>().couchMode);

        // The choice is expected to survive the scene change into the game.
        Find<StartGameButtonSP>().Fire();
        Run(2.5f);
        Assert.True(Find<GameModeInfo>().couchMode);

        // Back in the menu, whose scene holds its own copy, the kept choice is the only one.
        Find<GameHandler>().Exit();
        Run(2.5f);
        Assert.Single(Object.FindObjectsOfType<GameModeInfo>());
        Assert.Equal("Couch Mode\nOn", TextOf("Couch Mode"));
    }

    [Fact]
    public void TransportIsChosenByGazeOrTriggerWithItsDescription()
    {
        Start("MenuScene");
        Manager manager = Find<Manager>();
        // A fresh menu defaults to Bluetooth, with only its description shown.
        Assert.True(manager.useBluetooth);
        Assert.True(Named<Text>("Bluetooth description").enabled);
        Assert.False(Named<Text>("Network description").enabled);

        Find<ToggleNetwork>().OnLookAt();
        Run(1.1f);
        Assert.False(manager.useBluetooth);
        Assert.False(Named<Text>("Bluetooth description").enabled);
        Assert.True(Named<Text>("Network description").enabled);

        Find<ToggleNetwork>().OnLookAway();
        Find<ToggleBluetooth>().Fire();
        Run(0.1f);
        Assert.True(manager.useBluetooth);
        Assert.True(Named<Text>("Bluetooth description").enabled);
    }

    [Fact]
    public void GazeHoldsTheButtonLookedAtAndTheTriggerFiresIt()
    {
        Start("MenuScene");
        Look("Couch Mode");
        Run(0.5f);
        // Half of the gaze time leaves the bar near half scale.
        Assert.InRange(Named<Transform>("Couch Mode bar").localScale.x, 0.4f, 0.6f);

        Look("Network");
        Run(0.1f);
        // Looking at another button resets the first button's bar to full scale.
        Assert.Equal(1, Named<Transform>("Couch Mode bar").localScale.x);
        // Each Trigger call runs one frame. The press fires the button looked at, Network, and
        // leaves Couch Mode untouched.
        Trigger(true);
        Trigger(false);
        Assert.False(Find<Manager>().useBluetooth);
        Assert.False(Find<GameModeInfo>().couchMode);

        Look("Couch Mode");
        Run(1.1f);
        Assert.True(Find<GameModeInfo>().couchMode);
    }

    [Fact]
    public void CreditsShowSixPagesThenHideAndDoNotRestartWhilePlaying()
    {
        Start("MenuScene");
        // Pages change about once a second. The second Fire, at 1.1 s, must not restart them, so
        // the last page shows at 5.1 s and the text is hidden by 6.1 s.
        Find<ShowCreditsButton>().Fire();
        Run(0.1f);
        Assert.StartsWith("MOONBEAM STUDIO", TextOf("Credits"));
        Run(1);
        Assert.StartsWith("Idea:", TextOf("Credits"));

        Find<ShowCreditsButton>().Fire();
        Run(4);
        Assert.StartsWith("Music:", TextOf("Credits"));
        Assert.True(Named<Text>("Credits").enabled);
        Run(1);
        Assert.False(Find<Credits>().IsPlaying());
        Assert.False(Named<Text>("Credits").enabled);
    }

    [Fact]
    public void StartingSinglePlayerFadesOutShowsLoadingAndOpensTheGame()
    {
        Start("MenuScene");
        Find<StartGameButtonSP>().OnLookAt();
        // Gaze starts loading at 1.1 s. The camera fade is checked at 1.6 s, the loading canvas at
        // 3.1 s and the game scene at 3.2 s.
        Run(1.1f);
        Assert.Equal("Loading...", TextOf("Play Solo"));
        Assert.True(Find<MenuHandler>().IsLoading());
        Run(0.5f);
        Assert.True(Named<Image>("Camera").color.a > 0.3f);
        Run(1.5f);
        Assert.True(Named<Canvas>("Loading").enabled);
        Run(0.1f);
        Assert.Equal("GameSceneSingleplayer", Scene());
        // Single player is expected to create no network object.
        Assert.Empty(Object.FindObjectsOfType<NetworkCalls>());
    }

    [Fact]
    public void StartingMultiplayerHostsAndLinksThisPlayerToTheEmitter()
    {
        // The default Bluetooth transport makes this player the server.
        StartGame(false);
        Assert.Equal("GameScene", Scene());
        Assert.Single(Object.FindObjectsOfType<NetworkCalls>());
        Assert.Equal(BluetoothMultiplayerMode.Server, AndroidBluetoothMultiplayer.GetCurrentMode());
        // The game scene sends its ammunition through the emitter, which needs the link.
        Find<NetworkCallEmitter>().UpdateGaze(new Vector3(0, 0, 1));
        Assert.Equal("10 ", TextOf("Ammunition"));

        Start("MenuScene");
        // With the network transport chosen, a network object exists but Bluetooth stays off.
        Find<ToggleNetwork>().Fire();
        Find<StartGameButtonMP>().Fire();
        Run(2.5f);
        Assert.Single(Object.FindObjectsOfType<NetworkCalls>());
        Assert.Equal(BluetoothMultiplayerMode.None, AndroidBluetoothMultiplayer.GetCurrentMode());
    }

    [Fact]
    public void BackInTheMenuHostsLeftFromAGameAreStoppedAndEscapeQuits()
    {
        StartGame(false);
        Assert.Equal(BluetoothMultiplayerMode.Server, AndroidBluetoothMultiplayer.GetCurrentMode());
        // On returning to the menu, the host's objects and mode are expected to be cleared, with
        // exactly one Manager left.
        Find<GameHandler>().Exit();
        Run(2.5f);

        Assert.Equal("MenuScene", Scene());
        Assert.Empty(Object.FindObjectsOfType<NetworkCalls>());
        Assert.Equal(BluetoothMultiplayerMode.None, AndroidBluetoothMultiplayer.GetCurrentMode());
        Assert.Single(Object.FindObjectsOfType<Manager>());
        Assert.False(Application.quitRequested);
        Engine.KeyUp(KeyCode.Escape);
        Run(0.1f);
        Assert.True(Application.quitRequested);
    }
}

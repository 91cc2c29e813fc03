using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Referee of the game scene: state of play, clock and ammunition. As it is, it runs the multiplayer
/// game that this device hosts against the opponent's app, and tells the opponent every change;
/// GameHandlerSP runs single play.
/// </summary>
public class GameHandler : MonoBehaviour
{
    public enum GAMESTATES { WAITING, PLAY, ENDED }

    public static GAMESTATES gameState;

    public float defaultMoveSpeed;
    public int startAmmunition;
    // Length of a multiplayer game in seconds.
    public float gameLength;

    public Canvas messageDisplay;
    public Text message;

    protected float time;
    protected int ammunition;

    // Single play has no network link and keeps no emitter.
    protected NetworkCallEmitter emitter;

    bool loading;

    protected virtual void Start()
    {
        emitter = FindObjectOfType<NetworkCallEmitter>();
        Begin("2.1.10");
    }

    protected void Begin(string messageKey)
    {
        gameState = GAMESTATES.WAITING;
        ResetGame();
        ShowMessage(Language.GetWord(messageKey).GetTranslation());
    }

    void Update()
    {
        if (gameState == GAMESTATES.PLAY)
        {
            UpdateClock();
        }
    }

    /// <summary>
    /// Multiplayer: the time remaining counts down; when it is over, the player on this device wins.
    /// </summary>
    protected virtual void UpdateClock()
    {
        time = time - Time.deltaTime;

        if (time <= 0)
        {
            time = 0;
        }

        emitter.UpdateTime(time);

        if (time <= 0)
        {
            EndGame(true);
        }
    }

    protected virtual void ResetGame()
    {
        time = gameLength;
        SetAmmunition(startAmmunition);
    }

    public void Play()
    {
        // PlayButton calls this every frame while held, so only the first call from waiting counts.
        if (gameState == GAMESTATES.WAITING)
        {
            gameState = GAMESTATES.PLAY;
            messageDisplay.enabled = false;
        }
    }

    /// <summary>
    /// Called by a monster that reaches the player.
    /// </summary>
    public void MobReachedPlayer()
    {
        if (gameState == GAMESTATES.PLAY)
        {
            EndGame(false);
        }
    }

    /// <summary>
    /// Called by a monster that an orb killed; in multiplayer the opponent is told.
    /// </summary>
    public void MobKilled(int id)
    {
        if (emitter != null)
        {
            emitter.DestroyMob(id);
        }
    }

    /// <summary>
    /// Called by a harmless monster that an orb turned harmful; in multiplayer the opponent is told.
    /// </summary>
    public void MobTransformed(int id)
    {
        if (emitter != null)
        {
            emitter.TransformMob(id);
        }
    }

    protected virtual void EndGame(bool victory)
    {
        gameState = GAMESTATES.ENDED;
        emitter.Stop(victory);

        if (victory)
        {
            ShowMessage(Language.GetWord("2.1.9").GetTranslation());
        }
        else
        {
            ShowMessage(Language.GetWord("2.1.7").GetTranslation());
        }
    }

    public virtual void Replay()
    {
        // ReplayButton calls this every frame while held, so only the first call after the end counts.
        if (gameState == GAMESTATES.ENDED)
        {
            // Removed at once: a monster left at the player would otherwise end the new game this frame.
            foreach (MobBehaviour mob in FindObjectsOfType<MobBehaviour>())
            {
                DestroyImmediate(mob.gameObject);
            }

            ResetGame();
            gameState = GAMESTATES.PLAY;
            messageDisplay.enabled = false;

            if (emitter != null)
            {
                emitter.Replay();
            }
        }
    }

    public void Exit()
    {
        if (!loading)
        {
            loading = true;

            FindObjectOfType<CameraEffectFadeIn>().FadeOut();
            // The 2 s delay matches the fade and the delayed scene load, as in the menu.
            FindObjectOfType<PromptLoading>().DisplayLoadingMessage(2.0f);
            Invoke("LoadMenu", 2);
        }
    }

    void LoadMenu()
    {
        SceneManager.LoadSceneAsync("MenuScene");
    }

    public bool IsLoading()
    {
        return loading;
    }

    public float GetDefaultMoveSpeed()
    {
        return defaultMoveSpeed;
    }

    /// <summary>
    /// The clock as "mm:ss", the format of the stored best time.
    /// </summary>
    public string GetTime()
    {
        int seconds = (int)time;
        return string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
    }

    public int GetAmmunition()
    {
        return ammunition;
    }

    /// <summary>
    /// Spends one unit; false when there was none.
    /// </summary>
    public bool UseAmmunition()
    {
        if (ammunition <= 0)
        {
            return false;
        }

        SetAmmunition(ammunition - 1);
        return true;
    }

    protected void SetAmmunition(int ammunition)
    {
        this.ammunition = ammunition;

        if (emitter != null)
        {
            emitter.UpdateAmmunition(ammunition);
        }
    }

    protected void ShowMessage(string text)
    {
        message.text = text;
        messageDisplay.enabled = true;
    }
}

using UnityEngine;

/// <summary>
/// Single play: the clock counts the time lasted, SpawningAI adds ammunition, and a time that beats
/// the stored best is kept for the menu. Nothing goes to the network.
/// </summary>
public class GameHandlerSP : GameHandler
{
    protected override void Start()
    {
        Begin("2.1.6");
    }

    protected override void UpdateClock()
    {
        time = time + Time.deltaTime;
    }

    protected override void ResetGame()
    {
        time = 0;
        SetAmmunition(startAmmunition);
    }

    public void AddAmmunition(int amount)
    {
        SetAmmunition(ammunition + amount);
    }

    protected override void EndGame(bool victory)
    {
        gameState = GAMESTATES.ENDED;

        // Stored in whole seconds, so a new best also shows a new "mm:ss".
        if ((int)time > PlayerPrefs.GetInt(Keys.HIGHSCORE_KEY, 0))
        {
            PlayerPrefs.SetInt(Keys.HIGHSCORE_KEY, (int)time);
            PlayerPrefs.SetString(Keys.HIGHSCORE_STRING_KEY, GetTime());
        }

        ShowMessage(Language.GetWord("2.1.2").GetTranslation() + "\n" + Language.GetWord("2.1.3").GetTranslation() + " " + GetTime());
    }

    public override void Replay()
    {
        if (gameState == GAMESTATES.ENDED)
        {
            FindObjectOfType<SpawningAI>().Reset();
        }

        base.Replay();
    }
}

/*
 * Gaze-operated toggle for the shared couchMode flag on the GameModeInfo object. Looking at it for
 * holdTime seconds, or firing it, flips the flag and relabels the button. A progress bar shrinks
 * while the gaze is held, and the activated latch lets one continued look flip the flag only once,
 * until looking away re-arms it. Couch mode shows white, and normal mode uses the text's starting
 * colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class CouchModeButton : UIElement
{
    public float holdTime;

    public Image progressImage;

    Color color;
    Text text;

    GameModeInfo gameModeInfo;

    bool lookedAt;
    bool activated;

    float timer;

    // Use this for initialization
    void Start()
    {
        text = gameObject.GetComponent<Text>();

        gameModeInfo = FindObjectOfType<GameModeInfo>();

        // Captured before any recolouring, so the normal-mode colour can be restored later.
        color = text.color;

        timer = holdTime;

        if(gameModeInfo.couchMode)
        {
            text.text = Language.GetWord("1.4.2").GetTranslation();

            text.color = Color.white;
            progressImage.color = Color.white;
        }
        else
        {
            text.text = Language.GetWord("1.4.3").GetTranslation();

            text.color = color;
            progressImage.color = color;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (lookedAt)
        {
            // The timer only drops while looked at, and look-away refills it, so the check below
            // trips after a held look.
            timer = timer - Time.deltaTime;
        }

        if (timer <= 0 && !activated)
        {
            gameModeInfo.couchMode = !gameModeInfo.couchMode;
            // Keeps the flag from flipping back on every later frame while the timer stays at or
            // below zero.
            activated = true;

            if (gameModeInfo.couchMode)
            {
                text.text = Language.GetWord("1.4.2").GetTranslation();

                text.color = Color.white;
                progressImage.color = Color.white;
            }
            else
            {
                text.text = Language.GetWord("1.4.3").GetTranslation();

                text.color = color;
                progressImage.color = color;
            }
        }

        // Bar width is the remaining fraction: with holdTime 2, after 1.5 s looked at the width is
        // 0.25. Once the timer runs out, the width is held at zero rather than going negative.
        if (timer / holdTime > 0)
        {
            progressImage.transform.localScale = new Vector3(timer / holdTime, 1, 1);
        }
        else
        {
            progressImage.transform.localScale = new Vector3(0, 1, 1);
        }
    }

    public override void OnLookAt()
    {
        lookedAt = true;
    }

    public override void OnLookAway()
    {
        lookedAt = false;
        activated = false;
        // Refilling here, together with clearing the latch, re-arms the hold for the next look.
        timer = holdTime;
    }

    public override void Fire()
    {
        gameModeInfo.couchMode = !gameModeInfo.couchMode;

        if (gameModeInfo.couchMode)
        {
            text.text = Language.GetWord("1.4.2").GetTranslation();

            text.color = Color.white;
            progressImage.color = Color.white;
        }
        else
        {
            text.text = Language.GetWord("1.4.3").GetTranslation();

            text.color = color;
            progressImage.color = color;
        }

        // Refills the timer, so a look already in progress must again last the full holdTime
        // before the hold flips the flag.
        timer = holdTime;
    }
}

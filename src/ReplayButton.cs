/*
 * Gaze-held replay button: looking at it turns it white and drains a timer shown by a shrinking
 * bar. When the timer runs out, GameHandler.Replay is called; firing calls it at once. Looking
 * away restores the colour and refills the timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReplayButton : UIElement
{
    public float holdTime;

    public Image progressImage;

    Color color;
    Text text;

    GameHandler gameHandler;

    bool lookedAt;

    float timer;

    // Use this for initialization
    void Start()
    {
        text = gameObject.GetComponent<Text>();

        gameHandler = FindObjectOfType<GameHandler>();

        color = text.color;

        timer = holdTime;
    }

    // Update is called once per frame
    void Update()
    {
        if (lookedAt)
        {
            timer = timer - Time.deltaTime;
        }

        // The timer is not refilled here, so Replay repeats each frame until OnLookAway refills
        // it.
        if (timer <= 0)
        {
            gameHandler.Replay();
        }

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

        text.color = Color.white;
        progressImage.color = Color.white;
    }

    public override void OnLookAway()
    {
        text.color = color;
        progressImage.color = color;

        lookedAt = false;

        timer = holdTime;

        print("OnLookAway called on ExitButton");
    }

    public override void Fire()
    {
        gameHandler.Replay();
    }
}

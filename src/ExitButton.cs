/*
 * Gaze-held exit button: while it is looked at, the timer drains and the bar shrinks, and when it
 * runs out GameHandler.Exit is called unless a load is underway. Looking at it turns it red.
 * Firing goes through PromptExit instead, which needs a second fire to confirm.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExitButton : UIElement
{
    public float holdTime;

    public Image progressImage;

    Color color;
    Text text;

    GameHandler gameHandler;
    
    bool lookedAt;

    float timer;

    // Use this for initialization
    void Start ()
    {
        text = gameObject.GetComponent<Text>();

        gameHandler = FindObjectOfType<GameHandler>();

        color = text.color;

        timer = holdTime;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(lookedAt)
        {
            timer = timer - Time.deltaTime;
        }

        // The timer is not refilled here, so this call repeats each frame while the condition
        // holds.
        if(timer <= 0 && !gameHandler.IsLoading())
        {
            gameHandler.Exit();
        }

        if((timer / holdTime) > 0)
        {
            progressImage.transform.localScale = new Vector3(timer / holdTime, 1, 1);
        }else
        {
            progressImage.transform.localScale = new Vector3(0, 1, 1);
        }
    }

    public override void OnLookAt()
    {
        if (!gameHandler.IsLoading())
        {
            lookedAt = true;
            text.color = Color.red;
            progressImage.color = Color.red;
        }
    }

    public override void OnLookAway()
    {
        // While loading, look-away keeps the red colour and the drained timer; only the look flag
        // clears.
        if (!gameHandler.IsLoading())
        {
            text.color = color;
            progressImage.color = color;
            timer = holdTime;
        }
        lookedAt = false;

        print("OnLookAway called on ExitButton");
    }

    public override void Fire()
    {
        FindObjectOfType<PromptExit>().PromptExitGame();
    }
}

/*
 * Shows the loading canvas after the delay given to DisplayLoadingMessage, then disables itself;
 * nothing here hides it again.
 */
using UnityEngine;

public class PromptLoading : MonoBehaviour
{
    Canvas messageDisplay;

    float timer;
    bool display = false;

    // Use this for initialization
    void Start ()
    {
        messageDisplay = GetComponent<Canvas>();
        messageDisplay.enabled = false;
    }
	
	// Update is called once per frame
	void Update ()
    {
        timer = timer - Time.deltaTime;
        // The timer starts at zero, so the display flag is what keeps the canvas hidden until a
        // message is requested.
        if (timer <= 0 && display)
        {
            messageDisplay.enabled = true;
            enabled = false;
        }
    }

    public void DisplayLoadingMessage(float delay)
    {
        timer = delay;
        display = true;
    }
}

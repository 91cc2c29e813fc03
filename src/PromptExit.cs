/*
 * Two-step exit confirmation: the first call shows the canvas for promptTime seconds, and a second
 * call within that window exits through GameHandler. When the window lapses, Update hides the
 * canvas and disables the component until the next prompt.
 */
using UnityEngine;

public class PromptExit : MonoBehaviour
{
    public float promptTime;

    Canvas messageDisplay;

    float timer;
	
	void Start ()
    {
        messageDisplay = GetComponent<Canvas>();
        messageDisplay.enabled = false;
    }
	
	void Update ()
    {
        timer = timer - Time.deltaTime;
        if (timer <= 0)
        {
            messageDisplay.enabled = false;
            enabled = false;
        }
    }

    public void PromptExitGame()
    {
        if(timer > 0)
        {
            FindObjectOfType<GameHandler>().Exit();
        }
        else
        {
            timer = promptTime;
            enabled = true;
            messageDisplay.enabled = true;
        }

    }
}

/*
 * Counts frames over windows of timeToCount seconds and shows the average rate. With timeToCount
 * 0.5 and 30 frames counted, the display reads 60. The timer restarts from full, dropping any
 * overshoot.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPSDisplay : MonoBehaviour
{
    Text text;
    string display;
    int fps;

    int frameCount;
    float timer;

    public float timeToCount;

	// Use this for initialization
	void Start ()
    {
        text = GetComponent<Text>();
        timer = timeToCount;
        frameCount = 0;
	}
	
	// Update is called once per frame
	void Update ()
    {
        timer = timer - Time.deltaTime;
        ++frameCount;

        if(timer <= 0)
        {
            fps = (int)(frameCount * (1.0f / timeToCount));          
            display = "FPS: " + fps;
            text.text = display;

            timer = timeToCount;
            frameCount = 0;
        }
	}
}

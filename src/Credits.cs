/*
 * Plays a fixed sequence of credit screens on its Text, each held for displayTime seconds, and
 * hides the text when not playing. Play starts from the first screen and is ignored while a run is
 * underway; IsPlaying lets callers check for the end. With displayTime 3 the six screens take 18
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;


public class Credits : MonoBehaviour
{
    bool playing;
    Text text;

    public float displayTime;
    float timer;

    int currentCredit;

    /// <summary>
    /// Filled once in Start: the first entry is a fixed title card, and each later entry combines a
    /// translated heading with fixed lines.
    /// </summary>
    string[] credits = new string[6];

    void Start ()
    {
        text = GetComponent<Text>();
        timer = displayTime;

        credits[0] = "MOONBEAM STUDIO\npresents\nHaunted House";
        credits[1] = Language.GetWord("1.5.2").GetTranslation() + ":\nAlex Sample" + "\nJordan Example";
        credits[2] = Language.GetWord("1.5.3").GetTranslation() + ":\nAlex Sample";
        credits[3] = Language.GetWord("1.5.4").GetTranslation() + ":\nAlex Sample" + "\nSam Placeholder";
        credits[4] = Language.GetWord("1.5.5").GetTranslation() + ":\nRiley Demo"  + "\nCasey Testperson";
        credits[5] = Language.GetWord("1.5.6").GetTranslation() + ":\nDanse Macabre, The Escalation by Kevin MacLeod (incompetech.com)" +
            "\nLicensed under Creative Commons: By Attribution 3.0 License" + 
            "\nhttp://creativecommons.org/licenses/by/3.0/";
    }

    // Update is called once per frame
    void Update ()
    {
        if (playing)
        {
            text.enabled = true;
            timer = timer - Time.deltaTime;

            // When the last screen's time runs out, the index passes the array end and playing
            // stops; the next frame hides the text.
            if (timer <= 0)
            {
                ++currentCredit;
                timer = displayTime;

                if (currentCredit < credits.Length)
                {                    
                    text.text = credits[currentCredit];
                }
                else
                {
                    playing = false;
                }
            }
        }
        else
        {
            text.enabled = false;
        }
	}

    public void Play()
    {
        // A second call during a run does not restart it.
        if (!playing)
        {
            timer = displayTime;
            currentCredit = 0;
            text.text = credits[currentCredit];
            playing = true;
        }
    }

    public bool IsPlaying()
    {
        return playing;
    }
}

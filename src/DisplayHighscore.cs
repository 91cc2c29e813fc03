/*
 * Shows the saved highscore string, or 00:00 if none is saved, followed by a translated suffix.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayHighscore : MonoBehaviour
{
    Text text;

    // Use this for initialization
    void Start()
    {
        text = GetComponent<Text>();
        text.text = PlayerPrefs.GetString(Keys.HIGHSCORE_STRING_KEY, "00:00") + " " + Language.GetWord("3.2.2").GetTranslation();
    }
}

/*
 * Holds the PlayerPrefs key names used to store the highscore.
 */
using UnityEngine;

public class Keys : MonoBehaviour
{
    public static string HIGHSCORE_STRING_KEY = "HIGHSCORE STRING";
    public static string HIGHSCORE_KEY = "HIGHSCORE";
}

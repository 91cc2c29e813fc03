using UnityEngine;
using UnityEngine.UI;

public class UpdateTimerDisplay : MonoBehaviour
{
    GameHandler gameHandler;
    Text text;
    string appendix;

	// Use this for initialization
	void Start ()
    {
        gameHandler = FindObjectOfType<GameHandler>();
        text = GetComponent<Text>();
        // The suffix is translated once at start, not every frame.
        appendix = Language.GetWord("3.2.2").GetTranslation();
	}
	
	// Update is called once per frame
	void Update ()
    {
        text.text = gameHandler.GetTime() + " " + appendix;
    }
}

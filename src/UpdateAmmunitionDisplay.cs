using UnityEngine;
using UnityEngine.UI;


public class UpdateAmmunitionDisplay : MonoBehaviour
{
    GameHandler gameHandler;
    Text text;

	// Use this for initialization
	void Start ()
    {
        gameHandler = FindObjectOfType<GameHandler>();
        text = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Redrawn every frame, so ammunition changes appear at once.
        text.text = gameHandler.GetAmmunition() + " " + Language.GetWord("3.2.1").GetTranslation();
	}
}

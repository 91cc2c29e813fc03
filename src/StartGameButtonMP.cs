/*
 * Gaze-held start button. After holdTime seconds of looking, or on Fire, it asks MenuHandler to
 * start a game with argument 1 and replaces its label with the translation of word key 3.1.1.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartGameButtonMP : UIElement {
    private Color color;
    private Text text;
    private MenuHandler menuHandler;

    private bool lookedAt;
    private float timer;
    
    public float holdTime;
    public Image progressImage;


    void Start() {
        text = gameObject.GetComponent<Text>();
        menuHandler = FindObjectOfType<MenuHandler>();

        color = text.color;
        timer = holdTime;
    }
    
    void Update() {
        if (lookedAt) timer -= Time.deltaTime;
        // The timer stays at or below zero until OnLookAway resets it, so this branch, with its
        // StartGame call and label change, runs on every frame until then.
        if (timer <= 0) {
            menuHandler.StartGame(1);
            text.text = Language.GetWord("3.1.1").GetTranslation();
        }
        // The bar's x scale is the fraction of hold time left, clamped at zero. For example,
        // holdTime 3 with 1 s elapsed gives about 0.67.
        if (timer / holdTime > 0) progressImage.transform.localScale = new Vector3(timer / holdTime, 1, 1);
        else progressImage.transform.localScale = new Vector3(0, 1, 1);


        if (menuHandler.IsLoading()) progressImage.transform.localScale = new Vector3(0, 1, 1);
    }
    
    public override void OnLookAt() {
        // Gaze changes are ignored while MenuHandler reports loading, which freezes the highlight
        // and the timer in their current state.
        if (!menuHandler.IsLoading()) {
            text.color = Color.white;
            progressImage.color = Color.white;
            lookedAt = true;
        }
    }

    public override void OnLookAway() {
        if (!menuHandler.IsLoading()) {
            text.color = color;
            progressImage.color = color;
            timer = holdTime;
            lookedAt = false;
        }
    }

    public override void Fire() {
        menuHandler.StartGame(1);
        text.text = Language.GetWord("3.1.1").GetTranslation();
    }
}

/*
 * Gaze-held start button, the same as its counterpart except that it passes argument 2 to
 * MenuHandler.StartGame. It fires after holdTime seconds of looking or on Fire, then shows the
 * translation of word key 3.1.1.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartGameButtonSP : UIElement {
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
        // Nothing resets the timer here, so once it reaches zero this branch repeats on every
        // frame until OnLookAway restores holdTime.
        if (timer <= 0) {
            menuHandler.StartGame(2);
            text.text = Language.GetWord("3.1.1").GetTranslation();
        }
        // For example, holdTime 2 with 1.5 s elapsed leaves 0.5 s, giving a bar x scale of 0.25. A
        // negative timer yields zero instead.
        if (timer / holdTime > 0) progressImage.transform.localScale = new Vector3(timer / holdTime, 1, 1);
        else progressImage.transform.localScale = new Vector3(0, 1, 1);


        if (menuHandler.IsLoading()) progressImage.transform.localScale = new Vector3(0, 1, 1);
    }
    
    public override void OnLookAt() {
        // While loading, look events are ignored, so the highlight and the countdown stay as they
        // were when loading began.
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
        menuHandler.StartGame(2);
        text.text = Language.GetWord("3.1.1").GetTranslation();
    }
}

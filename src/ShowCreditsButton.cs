/*
 * Gaze-held credits button. While it is looked at, a countdown from holdTime runs and the progress
 * bar shrinks to match, and the credits start when the countdown reaches zero. Fire starts them at
 * once.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowCreditsButton : UIElement {
    private Color color;
    private Text text;
    private Credits credits;

    private bool lookedAt;
    private float timer;

    public float holdTime;
    public Image progressImage;

    void Start() {
        text = gameObject.GetComponent<Text>();
        credits = FindObjectOfType<Credits>();

        color = text.color;
        timer = holdTime;
    }
    
    void Update() {
        // Example: with holdTime 2, 0.5 s of gaze leaves timer at 1.5, so the bar's x scale
        // becomes 0.75.
        if (lookedAt) timer -= Time.deltaTime;
        // Only OnLookAway resets the timer, so Play is called on every frame until then.
        if (timer <= 0) credits.Play();
        if (timer / holdTime > 0) progressImage.transform.localScale = new Vector3(timer / holdTime, 1, 1);
        else progressImage.transform.localScale = new Vector3(0, 1, 1);

        // Overrides the scale set above, so the bar stays hidden while the credits are playing.
        if (credits.IsPlaying()) progressImage.transform.localScale = new Vector3(0, 1, 1);
    }
    
    public override void OnLookAt() {
        text.color = Color.white;
        progressImage.color = Color.white;
        lookedAt = true;
    }

    public override void OnLookAway() {
        text.color = color;
        progressImage.color = color;
        timer = holdTime;
        lookedAt = false;
        print("OnLookAway called on Credits Button");
    }

    public override void Fire() {
        credits.Play();
    }
}

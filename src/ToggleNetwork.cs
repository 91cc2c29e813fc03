/*
 * Gaze-held toggle that mirrors ToggleBluetooth and switches Manager.useBluetooth to false. The
 * countdown only runs while the toggle is looked at and Bluetooth is on, and the flag is cleared
 * when it reaches zero. Fire clears it at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleNetwork : UIElement {
    private Color color;
    private Text text;
    private Manager manager;

    private bool lookedAt;
    private float timer;

    public float holdTime;
    public Image progressImage;


    void Start() {
        text = gameObject.GetComponent<Text>();
        manager = FindObjectOfType<Manager>();

        color = text.color;
        timer = holdTime;
    }
    
    void Update() {
        // Highlighting is done here instead of in OnLookAt, so gazing at this toggle while the
        // network option is already chosen has no effect.
        if (lookedAt && manager.useBluetooth) {
            timer -= Time.deltaTime;
            text.color = Color.white;
            progressImage.color = Color.white;
        }
        if (timer <= 0) {
            manager.useBluetooth = false;
        }
        if (timer / holdTime > 0) progressImage.transform.localScale = new Vector3(timer / holdTime, 1, 1);
        else progressImage.transform.localScale = new Vector3(0, 1, 1);

        // When the network option is chosen, the text is white and the bar is hidden. When
        // Bluetooth is chosen and the toggle is not looked at, it shows its original color and a
        // full bar.
        if (!manager.useBluetooth) {
            text.color = Color.white;
            progressImage.transform.localScale = new Vector3(0, 1, 1);
        }

        if (manager.useBluetooth && !lookedAt) {
            text.color = color;
            progressImage.color = color;
            progressImage.transform.localScale = new Vector3(1, 1, 1);
        }
    }
    
    public override void OnLookAt() {
        lookedAt = true;
    }

    public override void OnLookAway() {
        timer = holdTime;
        lookedAt = false;
        print("OnLookAway called on Network Toggle");
    }

    public override void Fire() {
        manager.useBluetooth = false;
    }
}

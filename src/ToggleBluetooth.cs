/*
 * Gaze-held toggle that switches Manager.useBluetooth to true. The countdown only runs while the
 * toggle is looked at and Bluetooth is off, and the flag is set when it reaches zero. Fire sets it
 * at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleBluetooth : UIElement {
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
        // Highlighting happens here rather than in OnLookAt, so looking at the toggle while
        // Bluetooth is already selected changes nothing.
        if (lookedAt && !manager.useBluetooth) {
            timer -= Time.deltaTime;
            text.color = Color.white;
            progressImage.color = Color.white;
        }
        if (timer <= 0) {
            manager.useBluetooth = true;
        }
        if (timer / holdTime > 0) progressImage.transform.localScale = new Vector3(timer / holdTime, 1, 1);
        else progressImage.transform.localScale = new Vector3(0, 1, 1);

        // When selected, the toggle shows white text and no bar. When neither selected nor looked
        // at, it shows its original color and a full bar, with later checks overriding the scale
        // set above.
        if (manager.useBluetooth) {
            text.color = Color.white;
            progressImage.transform.localScale = new Vector3(0, 1, 1);
        }

        if (!manager.useBluetooth && !lookedAt) {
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
        print("OnLookAway called on Bluetooth Toggle");
    }

    public override void Fire() {
        manager.useBluetooth = true;
    }
}

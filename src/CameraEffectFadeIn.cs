using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the camera: a full-view image fades from black to clear when the scene starts, and back to
/// black on FadeOut.
/// </summary>
public class CameraEffectFadeIn : MonoBehaviour
{
    public Image fadeImage;
    public float fadeTime;

    float alpha = 1;
    bool fadingOut;

    void Update()
    {
        if (fadingOut)
        {
            alpha = alpha + Time.deltaTime / fadeTime;
        }
        else
        {
            alpha = alpha - Time.deltaTime / fadeTime;
        }

        if (alpha > 1) alpha = 1;
        if (alpha < 0) alpha = 0;

        fadeImage.color = new Color(0, 0, 0, alpha);
    }

    public void FadeOut()
    {
        fadingOut = true;
    }
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Darkens the view to the darkness alpha for the duration given, then clears it.
/// </summary>
public class CameraEffectDarken : MonoBehaviour
{
    public Image darkenImage;
    [Range(0, 1)]
    public float darkness = 0.8f;

    float timeRemaining;

    void Update()
    {
        if (timeRemaining > 0)
        {
            timeRemaining = timeRemaining - Time.deltaTime;

            if (timeRemaining <= 0)
            {
                darkenImage.color = new Color(0, 0, 0, 0);
            }
        }
    }

    public void Darken(float duration)
    {
        timeRemaining = duration;
        darkenImage.color = new Color(0, 0, 0, darkness);
    }
}

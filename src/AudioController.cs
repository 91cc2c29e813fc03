/*
 * Plays the power-up sound from the assigned audio source on request.
 */
using UnityEngine;

public class AudioController : MonoBehaviour
{
    public AudioSource powerUpSound;

    public void PlayPowerUpSound()
    {
        powerUpSound.Play();
    }
}

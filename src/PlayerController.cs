using UnityEngine;

/// <summary>
/// The player's head, on the camera. The gaze picks the UIElement looked at and the trigger (mouse
/// button 0 on Cardboard) fires it; with nothing looked at during play, holding the trigger shows
/// the predicted arc and releasing it shoots an orb.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public GameObject orb;

    UIElement lookedAt;
    bool aiming;

    // The menu has neither, so there only the buttons work.
    GameHandler gameHandler;
    BentLaser bentLaser;

    NetworkCallEmitter emitter;

    void Start()
    {
        gameHandler = FindObjectOfType<GameHandler>();
        bentLaser = FindObjectOfType<BentLaser>();
        emitter = FindObjectOfType<NetworkCallEmitter>();
    }

    void Update()
    {
        UIElement element = null;
        RaycastHit hit;

        if (Physics.Raycast(transform.position, transform.forward, out hit))
        {
            element = hit.collider.GetComponent<UIElement>();
        }

        if (element != lookedAt)
        {
            if (lookedAt != null)
            {
                lookedAt.OnLookAway();
            }
            if (element != null)
            {
                element.OnLookAt();
            }
            lookedAt = element;
        }

        if (Input.GetMouseButtonDown(0))
        {
            if (lookedAt != null)
            {
                lookedAt.Fire();
            }
            else if (gameHandler != null && bentLaser != null && GameHandler.gameState == GameHandler.GAMESTATES.PLAY)
            {
                aiming = true;
                bentLaser.TogglePrediction(true);
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            if (aiming)
            {
                aiming = false;
                bentLaser.TogglePrediction(false);

                if (gameHandler.UseAmmunition())
                {
                    Shoot();
                }
            }
            else if (lookedAt != null)
            {
                lookedAt.Release();
            }
        }

        if (emitter != null)
        {
            emitter.UpdateGaze(transform.forward);
        }
    }

    void Shoot()
    {
        Transform launcher = bentLaser.launcher;
        Instantiate(orb, launcher.position, Quaternion.Euler(0, 0, 0)).GetComponent<Orb>().Launch(bentLaser.fireStrenght * launcher.forward);
    }
}

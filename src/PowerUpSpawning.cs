/*
 * Timed effects by type: 1 slows every existing mob for 5 seconds, 2 spins the camera tripod for 1
 * second, 3 raises the walls and darkens the view for 10 seconds, and 4 does nothing.
 * ActivatePowerUpN starts an effect and sets the countdown; Update then calls the matching
 * UpdatePowerUpN each frame, which ends the effect once the countdown is spent. Activation is
 * accepted only in the PLAY state.
 */
using UnityEngine;

/// <summary>
/// Runs one timed power-up at a time. A new activation ends the running one and takes its type and
/// timer.
/// </summary>
public class PowerUpSpawning : MonoBehaviour
{
    int type;
    float timeRemaining;
    float duration;
    bool powerUpActive;

    public float rotationSpeed;
    public float powerUpMobSpeed;
    float defaultMobSpeed;

    public float powerUpRange;
    float defaultRange;

    public GameObject cameraTripod;

    public GameObject[] walls;

    AudioController audioController;

    void Start ()
    {
        audioController = FindObjectOfType<AudioController>();
        defaultMobSpeed = FindObjectOfType<GameHandler>().GetDefaultMoveSpeed();
    }
	
	void Update ()
    {
        // Counts down even with nothing active; each activation sets it again before it is used.
        timeRemaining = timeRemaining - Time.deltaTime;

        if(powerUpActive)
        {
            switch(type)
            {
                case 1:
                    UpdatePowerUp1();
                    break;

                case 2:
                    UpdatePowerUp2();
                    break;

                case 3:
                    UpdatePowerUp3();
                    break;

                case 4:
                    UpdatePowerUp4();
                    break;
            }
        }
	}

    public void ActivatePowerUp(int type)
    {
        if (GameHandler.gameState == GameHandler.GAMESTATES.PLAY)
        {
            print("PowerUp activated");

            audioController.PlayPowerUpSound();

            // Ends a running slow-down or walls now, as their end would not run under the new type.
            timeRemaining = 0;

            // Only types 1 and 3 need undoing; a running type 2 stops turning as soon as the type
            // changes.
            if (powerUpActive && this.type == 1)
            {
                UpdatePowerUp1();
            }
            else if (powerUpActive && this.type == 3)
            {
                UpdatePowerUp3();
            }

            // Must be set before the switch, since Update dispatches on this field.
            this.type = type;

            switch (type)
            {
                case 1:
                    ActivatePowerUp1();
                    break;

                case 2:
                    ActivatePowerUp2();
                    break;

                case 3:
                    ActivatePowerUp3();
                    break;

                case 4:
                    ActivatePowerUp4();
                    break;
            }
        }
    }

    void ActivatePowerUp1()
    {
        duration = 5;
        timeRemaining = duration;
        powerUpActive = true;

        MobBehaviour[] mobs = FindObjectsOfType<MobBehaviour>();

        foreach(MobBehaviour mob in mobs)
        {
            // Only mobs alive at this moment are slowed.
            mob.ChangeSpeed(powerUpMobSpeed);
        }
    }

    void UpdatePowerUp1()
    {
        // Outside PLAY the restore waits, retrying each frame until play resumes.
        if (timeRemaining <= 0 && GameHandler.gameState == GameHandler.GAMESTATES.PLAY)
        {
            MobBehaviour[] mobs = FindObjectsOfType<MobBehaviour>();

            foreach (MobBehaviour mob in mobs)
            {
                mob.ChangeSpeed(defaultMobSpeed);
            }

            powerUpActive = false;
        }
    }

    void ActivatePowerUp2()
    {
        duration = 1;
        timeRemaining = duration;
        powerUpActive = true;
    }

    void UpdatePowerUp2()
    {      
        // Turns about Y at rotationSpeed degrees per second; with 90, the 1-second run gives about
        // a quarter turn, plus the frame on which time runs out.
        cameraTripod.transform.Rotate(new Vector3(0, rotationSpeed * Time.deltaTime, 0));

        if (timeRemaining <= 0)
        {
            powerUpActive = false;
        }
    }

    void ActivatePowerUp3()
    {
        duration = 10;
        timeRemaining = duration;
        powerUpActive = true;

        // The darkening effect is given the same duration as the walls, so both end together unless
        // another power-up ends the walls first.
        FindObjectOfType<CameraEffectDarken>().Darken(duration);

        foreach (GameObject wall in walls)
        {
            wall.SetActive(true);
        }
    }

    void UpdatePowerUp3()
    {
        // Walls are hidden only here, so ending them early relies on the countdown having been
        // zeroed first.
        if (timeRemaining <= 0)
        {
            foreach (GameObject wall in walls)
            {
                wall.SetActive(false);
            }

            powerUpActive = false;
        }
    }

    /// <summary>
    /// Sets no state, so powerUpActive and the countdown keep whatever they held.
    /// </summary>
    void ActivatePowerUp4()
    {

    }

    void UpdatePowerUp4()
    {

    }
}

/*
 * Drives singleplayer difficulty. During PLAY it spawns a mob every spawnDelay seconds and, on the
 * same beat, may trigger a power-up; every 30 seconds Upgrade grants ammunition and speeds up the
 * pacing. Mob types are drawn from weights that all grow after each spawn, with the drawn type
 * first losing spawnCost, so recently spawned types become less likely. Reset restores the
 * starting weights, delays and level, and Start calls it after caching the spawners. The
 * couch-mode flag is read once in Start, so a later change has no effect here.
 */
using UnityEngine;

public class SpawningAI : MonoBehaviour
{
    float spawnDelay;
    float upgradeDelay;

    float spawnTimer;
    float upgradeTimer;

    /// <summary>
    /// Chance per spawn of a power-up; it stays zero until the first upgrade.
    /// </summary>
    float powerUpProbability;

    int level;
    public int spawnCost;
    public int ammunitionUpgrade;

    int type1Value;
    int type2Value;
    int type3Value;
    int type4Value;

    int type1Increase;
    int type2Increase;
    int type3Increase;
    int type4Increase;

    int powerUp1Value;
    int powerUp2Value;
    int powerUp3Value;

    bool couchMode;

    MobSpawning mobSpawning;
    PowerUpSpawning powerUpSpawning;
    GameHandlerSP gameHandlerSP;

    private void Start()
    {
        mobSpawning = FindObjectOfType<MobSpawning>();
        powerUpSpawning = FindObjectOfType<PowerUpSpawning>();
        gameHandlerSP = FindObjectOfType<GameHandlerSP>();
        couchMode = FindObjectOfType<GameModeInfo>().couchMode;
        Reset();
    }

    public void Reset()
    {
        level = 0;

        spawnDelay = 5;
        upgradeDelay = 30;

        spawnTimer = spawnDelay;
        upgradeTimer = upgradeDelay;

        powerUpProbability = 0;

        type1Value = 40;
        type2Value = 15;
        type3Value = 10;
        type4Value = 20;

        type1Increase = 15;
        type2Increase = 5;
        type3Increase = 3;
        type4Increase = 7;

        powerUp1Value = 10;
        powerUp2Value = 20;
        powerUp3Value = 30;
    }

    // Update is called once per frame
    void Update ()
    {
        if (GameHandler.gameState == GameHandler.GAMESTATES.PLAY)
        {
            spawnTimer = spawnTimer - Time.deltaTime;
            upgradeTimer = upgradeTimer - Time.deltaTime;

            // A changed spawnDelay applies from the next refill of the spawn timer, not to the
            // countdown already running.
            if (upgradeTimer <= 0)
            {
                Upgrade();
                upgradeTimer = upgradeDelay;
            }

            if (spawnTimer <= 0)
            {
                SpawnMob();
                ActivatePowerUp();
                spawnTimer = spawnDelay;
            }
        }
    }

    void SpawnMob()
    {
        int type = GetMobType();

        int spawnLocation = Random.Range(1, 5);

        // In couch mode location 3 is redrawn, so 1, 2 and 4 each come up a third of the time.
        while (couchMode && spawnLocation == 3)
        {
            spawnLocation = Random.Range(1, 5);
        }

        mobSpawning.SpawnMob(type, spawnLocation, 0);

        // With spawnCost 30 and the starting values, drawing type 1 takes it from 40 to 10; the
        // increases then give 25, 20, 13 and 27.
        type1Value = type1Value + type1Increase;
        type2Value = type2Value + type2Increase;
        type3Value = type3Value + type3Increase;
        type4Value = type4Value + type4Increase;
    }

    int GetMobType()
    {
        int totalValue = type1Value + type2Value + type3Value + type4Value;
        // Integer Random.Range excludes the maximum. With starting weights 40, 15, 10 and 20 the
        // total is 85: draws 0–39 give 1, 40–54 give 2, 55–64 give 3 and 65–84 give 4.
        int chance = Random.Range(0, totalValue);
        int current = type1Value;

        if (chance < current)
        {
            type1Value = type1Value - spawnCost;
            return 1;
        }

        current = current + type2Value;

        if (chance < current)
        {
            type2Value = type2Value - spawnCost;
            return 2;
        }

        current = current + type3Value;

        if (chance < current)
        {
            type3Value = type3Value - spawnCost;
            return 3;
        }

        current = current + type4Value;

        if (chance < current)
        {
            type4Value = type4Value - spawnCost;
            return 4;
        }

        // Nonnegative weights with a positive total cover every draw, so this is reached only
        // otherwise; type 0 spawns no mob.
        return 0;
    }


    void ActivatePowerUp()
    {
        if (Random.Range(0.0f, 1.0f) < powerUpProbability)
        {
            int powerUpType = GetPowerUpType();
            powerUpSpawning.ActivatePowerUp(powerUpType);
        }
    }

    int GetPowerUpType()
    {
        int totalValue = powerUp1Value + powerUp2Value + powerUp3Value;
        // With weights 10, 20 and 30, draws 0–9 give 1, 10–29 give 2 and 30–59 give 3. In couch
        // mode the middle band also gives 1, which makes type 1 half of all draws.
        int chance = Random.Range(0, totalValue);
        int current = powerUp1Value;

        if (chance < current)
        {
            return 1;
        }

        current = current + powerUp2Value;

        if (chance < current)
        {
            if (!couchMode)
            {
                return 2;
            }
            else
            {
                return 1;
            }
        }

        current = current + powerUp3Value;

        if (chance < current)
        {
            return 3;
        }

        return 0;
    }

    void Upgrade()
    {
        // Ammunition is granted on every upgrade, including those after the last level, which
        // change nothing else.
        gameHandlerSP.AddAmmunition(ammunitionUpgrade);

        // Levels 0 to 3 each set a new stage, reached at 30, 60, 90 and 120 seconds of play: spawn
        // delay 4, 3, 3 and then 2 seconds, and power-up chance 3, 6, 9 and then 9 percent.
        switch (level)
        {
            case 0:
                spawnDelay = 4;
                powerUpProbability = 0.03f;

                type1Increase = 13;
                type2Increase = 5;
                type3Increase = 3;
                type4Increase = 7;

                ++level;
                break;

            case 1:
                spawnDelay = 3;
                powerUpProbability = 0.06f;

                type1Increase = 13;
                type2Increase = 6;
                type3Increase = 4;
                type4Increase = 8;

                ++level;
                break;

            case 2:
                spawnDelay = 3;
                powerUpProbability = 0.09f;

                type1Increase = 10;
                type2Increase = 8;
                type3Increase = 5;
                type4Increase = 10;

                ++level;
                break;

            case 3:
                spawnDelay = 2;
                powerUpProbability = 0.09f;

                type1Increase = 10;
                type2Increase = 8;
                type3Increase = 5;
                type4Increase = 10;

                ++level;
                break;
        }
    }
}

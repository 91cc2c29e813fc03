/*
 * Persistent object whose methods react to incoming game events by finding the relevant scene
 * component and calling it. Spawning, power-ups and game start are acted on, while the remaining
 * handlers have empty bodies.
 */
using UnityEngine;

public class NetworkCallReceiver : MonoBehaviour  {
    public GameObject box;

    private static bool created = false;

    void Awake()
    {
        if (!created)
        {
            DontDestroyOnLoad(this.transform.gameObject);
            created = true;
        }
        else
        {
            DestroyImmediate(this.gameObject);
        }
    }

    public void SpawnBox() {
        // Spawns a copy of the box prefab five units above the origin, with no rotation.
        Instantiate(box, new Vector3(0, 5, 0), Quaternion.Euler(0, 0, 0));
    }

    public void SpawnMob(int type, int spawnLocation, int id) {
        // FindObjectOfType searches the loaded scenes on each call, so the matching spawner must
        // already exist when the event arrives.
        FindObjectOfType<MobSpawning>().SpawnMob(type, spawnLocation, id);
    }

    public void SpawnSound(int type, int spawnLocation, int id) {
        FindObjectOfType<SoundySpawning>().SpawnSoundy(spawnLocation);
    }

    public void UsePowerUp(int type) {
        FindObjectOfType<PowerUpSpawning>().ActivatePowerUp(type);
    }
    
    public void StartGame() {
        FindObjectOfType<GameHandler>().Play();
    }

    public void DestroyMob(int id) {
    }

    public void TransformMob(int id) {
    }

    public void UpdateTime(float timeRemaining) {
    }

    public void UpdateAmmunition(int ammunition) {
    }

    public void UpdateGaze(Vector3 gaze) {
    }

    public void Stop(bool victory) {
    }

    public void Replay() {
    }
}

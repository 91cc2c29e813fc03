/*
 * Creates an enemy from one of four prefabs and passes it speed, direction, distance and id
 * through MobBehaviour.SetUp. Spawning is skipped outside the PLAY state. The speed is the default
 * read from GameHandler once at start, so mobs spawned while a slow-down is running still get the
 * default speed.
 */
using UnityEngine;

public class MobSpawning : MonoBehaviour
{
    public GameObject enemyType1;
    public GameObject enemyType2;
    public GameObject enemyType3;
    public GameObject enemyType4;

    public int spawnDistance;
    float defaultMoveSpeed;

    private void Start()
    {
        defaultMoveSpeed = FindObjectOfType<GameHandler>().GetDefaultMoveSpeed();
    }

    public void SpawnMob(int type, int spawnLocation, int id)
    {
        if (GameHandler.gameState == GameHandler.GAMESTATES.PLAY)
        {
            Vector3 direction = new Vector3(0, 0, 0);

            // Locations 1 to 4 map to -Z, -X, +Z and +X; any other value leaves the zero vector.
            switch (spawnLocation)
            {
                case 1:
                    direction = new Vector3(0, 0, -1);
                    break;
                case 2:
                    direction = new Vector3(-1, 0, 0);
                    break;
                case 3:
                    direction = new Vector3(0, 0, 1);
                    break;
                case 4:
                    direction = new Vector3(1, 0, 0);
                    break;
            }

            // Types outside 1 to 4, including the 0 that SpawningAI can return, spawn nothing.
            switch (type)
            {
                case 1:
                    MobBehaviour mob1 = Instantiate(enemyType1).GetComponent<MobBehaviour>();
                    mob1.SetUp(defaultMoveSpeed, direction, spawnDistance, id);
                    break;

                case 2:
                    MobBehaviour mob2 = Instantiate(enemyType2).GetComponent<MobBehaviour>();
                    mob2.SetUp(defaultMoveSpeed, direction, spawnDistance, id);
                    break;

                case 3:
                    MobBehaviour mob3 = Instantiate(enemyType3).GetComponent<MobBehaviour>();
                    mob3.SetUp(defaultMoveSpeed, direction, spawnDistance, id);
                    break;

                case 4:
                    MobBehaviour mob4 = Instantiate(enemyType4).GetComponent<MobBehaviour>();
                    mob4.SetUp(defaultMoveSpeed, direction, spawnDistance, id);
                    break;
            }
        }
    }
}

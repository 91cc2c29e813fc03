/*
 * Creates a Soundy and sets its direction from the spawn location, only during the PLAY state.
 * Locations 1 to 4 give +Z, +X, -Z and -X, each opposite to MobSpawning's direction for the same
 * location. Any other location spawns nothing.
 */
using UnityEngine;

public class SoundySpawning : MonoBehaviour
{
    public Soundy soundy;

    public void SpawnSoundy(int spawnLocation)
    {
        if (GameHandler.gameState == GameHandler.GAMESTATES.PLAY)
        {
            switch (spawnLocation)
            {
                case 1:
                    Soundy mob1 = Instantiate(soundy);
                    mob1.SetUp(new Vector3(0, 0, 1));
                    break;

                case 2:
                    Soundy mob2 = Instantiate(soundy);
                    mob2.SetUp(new Vector3(1, 0, 0));
                    break;

                case 3:
                    Soundy mob3 = Instantiate(soundy);
                    mob3.SetUp(new Vector3(0, 0, -1));
                    break;

                case 4:
                    Soundy mob4 = Instantiate(soundy);
                    mob4.SetUp(new Vector3(-1, 0, 0));
                    break;
            }
        }
    }
}

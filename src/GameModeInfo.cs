using UnityEngine;

/// <summary>
/// Keeps the couch-mode choice from the menu into the game scene.
/// </summary>
public class GameModeInfo : MonoBehaviour
{
    public bool couchMode;

    private void Awake()
    {
        // The menu scene holds its own copy; the one kept from an earlier visit stays, as it holds the
        // choice, and it goes before any script's Start can find it.
        if (FindObjectsOfType<GameModeInfo>().Length > 1)
        {
            DestroyImmediate(this);
            return;
        }

        DontDestroyOnLoad(this);
    }
}

using UnityEngine;

/// <summary>
/// Keeps the couch-mode choice from the menu into the game scene.
/// </summary>
public class GameModeInfo : MonoBehaviour
{
    public bool couchMode;

    private void Start()
    {
        DontDestroyOnLoad(this);
    }
}

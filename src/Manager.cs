/*
 * Extends the network manager with the useBluetooth flag that the toggle buttons flip, and on a
 * server error it exits the game when GameScene is the active scene.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Manager : NetworkManager {
    public bool useBluetooth = true;

    public override void OnServerError(NetworkConnection conn, int errorCode) {
        base.OnServerError(conn, errorCode);
        HandleNetworkError();
    }
    
    private void HandleNetworkError() {
        if (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("GameScene")) {
            FindObjectOfType<GameHandler>().Exit();
        }
    }
}

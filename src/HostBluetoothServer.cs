/*
 * Keeps one Bluetooth host object alive across scene loads. Awake initializes the Android
 * Bluetooth multiplayer plugin with a fixed identifier, and callers can then start a server on
 * port 7777 or stop it. HostServer does nothing unless that initialization succeeded.
 */
using LostPolygon.AndroidBluetoothMultiplayer;
using UnityEngine;

public class HostBluetoothServer : MonoBehaviour {
    private const string kLocalIp = "127.0.0.1";
    private const int kPort = 7777;

    private bool _initResult = false;
    private static bool created = false;

    void Awake() {
        // The static flag lets the first instance survive scene changes, and any later copy is
        // destroyed immediately.
        if (!created) {
            DontDestroyOnLoad(this.transform.gameObject);
            created = true;
        }
        else {
            DestroyImmediate(this.gameObject);
        }
        _initResult = AndroidBluetoothMultiplayer.Initialize("8ce255c0-200a-11e0-ac64-0800200c9a99");
        AndroidBluetoothMultiplayer.SetVerboseLog(true);
    }

    public void HostServer() {
        if (_initResult) {
            BluetoothMultiplayerMode mode = AndroidBluetoothMultiplayer.GetCurrentMode();
            // Starts only when no multiplayer mode is active and Bluetooth is on, so calling it
            // again while already hosting does nothing.
            if (mode == BluetoothMultiplayerMode.None && AndroidBluetoothMultiplayer.GetIsBluetoothEnabled()) {
                AndroidBluetoothMultiplayer.StartServer(kPort);
            }
        }
    }

    public void StopHosting() {
        AndroidBluetoothMultiplayer.Stop();
    }
}

/*
 * Runs the main menu: it quits on Escape, starts single- or multiplayer games after a two-second
 * fade, and brings network hosting up or down through Manager and HostBluetoothServer. The static
 * FIRSTLOAD flag outlives scene loads, so hosts left running by an earlier game are torn down only
 * when the menu is returned to.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuHandler : MonoBehaviour
{
    bool loading;

    public static bool FIRSTLOAD = true;

    void Start ()
    {
        if (!FIRSTLOAD)
        {
            TerminateServer();
            TerminateBluetoothServer();
        }
        FIRSTLOAD = false;
    }

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Quit the application
            Application.Quit();
        }
    }

    public void InstantiateServer()
    {
        FindObjectOfType<Manager>().StartHost();
    }

    public void TerminateServer()
    {
        FindObjectOfType<Manager>().StopHost();
    }

    public void InitializeBluetoothServer()
    {
        FindObjectOfType<HostBluetoothServer>().HostServer();
    }

    public void TerminateBluetoothServer()
    {
        FindObjectOfType<HostBluetoothServer>().StopHosting();
    }

    public void StartGame(int type)
    {
        // The loading flag is never cleared in this class, so only one start is accepted per menu
        // visit.
        if(!loading)
        {
            loading = true;

            TerminateServer();

            FindObjectOfType<CameraEffectFadeIn>().FadeOut();
            // The loading message appears after the same two seconds the scene load waits.
            FindObjectOfType<PromptLoading>().DisplayLoadingMessage(2.0f);

            if (type == 1)
            {
                // Multiplayer starts hosting before the scene loads, with the Bluetooth server first
                // when Bluetooth is chosen. The earlier TerminateServer clears any host already
                // running.
                if (FindObjectOfType<Manager>().useBluetooth)
                {
                    InitializeBluetoothServer();
                }
                InstantiateServer();
                // Invoke finds the method by name, so renaming LoadMultiplayer or LoadSingleplayer
                // breaks the load without a compile error.
                Invoke("LoadMultiplayer", 2);
            }

            // Any type other than 1 or 2 still fades out and sets loading but loads no scene.
            if (type == 2)
            {
                Invoke("LoadSingleplayer", 2);
            }
        }
    }

    void LoadMultiplayer()
    {
        SceneManager.LoadSceneAsync("GameScene");
    }

    void LoadSingleplayer()
    {
        SceneManager.LoadSceneAsync("GameSceneSingleplayer");
    }

    public bool IsLoading()
    {
        return loading;
    }
}

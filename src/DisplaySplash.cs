/*
 * Counts up to displayTime, then starts loading the menu scene once; Escape quits the app at any
 * time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DisplaySplash : MonoBehaviour
{
    public float displayTime;
    private float timer;
    private bool loading;

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.Quit();
        }

        this.timer += Time.deltaTime;

        if (this.timer >= this.displayTime && !loading)
        {
            SceneManager.LoadSceneAsync("MenuScene");
            // Without this flag, every later frame would start another scene load.
            loading = true;
        }
    }
}

/*
 * Shows this Text only when activeOnBluetooth matches the Manager's useBluetooth setting,
 * rechecked every frame so the description follows changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisableNetworkDescription : MonoBehaviour
{
    Manager manager;

    public bool activeOnBluetooth;

    private void Start()
    {
        manager = FindObjectOfType<Manager>();
    }

    private void Update()
    {
        if ((activeOnBluetooth && manager.useBluetooth) || (!activeOnBluetooth && !manager.useBluetooth))
        {
            this.GetComponent<Text>().enabled = true;
        }
        else
        {
            this.GetComponent<Text>().enabled = false;
        }
    }
}

/*
 * On Start, writes the device's system language name into the attached Text.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class DisplaySystemLanguage : MonoBehaviour
{
    void Start()
    {
        gameObject.GetComponent<Text>().text = Application.systemLanguage.ToString();
    }
}

/*
 * On Start, replaces the attached Text's content with the translation looked up for wordKey.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class Translation : MonoBehaviour
{
    public string wordKey;

    private Text text;

    void Start()
    {
        gameObject.GetComponent<Text>().text = Language.GetWord(this.wordKey).GetTranslation();
    }
}

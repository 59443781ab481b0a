using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A popup with a headline and a message, hidden until opened.
/// </summary>
public class Popup : MonoBehaviour
{
    public Text HeadLine;
    public Text Description;

    public void Open(string headlines, string _description)
    {
        HeadLine.text = headlines;
        Description.text = _description;
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}

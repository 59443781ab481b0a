/*
 * Runs a single feedback popup. Open fills the headline and description and shows it. FeedBackNow
 * passes the game name and the typed text to GirlGameConfigs.mee.sendGmailFeebBack and hides the
 * popup, while Close only hides it.
 */
using UnityEngine;
using UnityEngine.UI;


public class FeedBackPopup : MonoBehaviour
{
    public Text HeadLine;
    public Text Description;
    public Text feedBackText;
    public Button[] Buttons;

    private static FeedBackPopup _instance;

    public static FeedBackPopup Instance
    {
        get
        {
            // Searches the scene only while no instance is cached yet, which is the case until
            // some popup's Awake has run.
            if (_instance == null)
            {
                _instance = FindObjectOfType<FeedBackPopup>();
            }

            return _instance;
        }
    }

    void Awake()
    {
        // The instance is cached before the object hides itself, so callers still reach the popup
        // through this field while it is inactive.
        _instance = this;
        gameObject.SetActive(false);
    }
    public void Open(string headlines, string _description)
    {
        HeadLine.text = headlines;
        Description.text=_description;
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    public void FeedBackNow()
    {
        Debug.Log("FeedBack................" + feedBackText.text);
        GirlGameConfigs.mee.sendGmailFeebBack(GirlGameConfigs.mee.gameName, feedBackText.text);
        gameObject.SetActive(false);

    }
}

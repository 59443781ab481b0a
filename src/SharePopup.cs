/// <summary>
/// Hidden in Awake; ShareNow calls the config's shareFB, then closes the popup.
/// </summary>
public class SharePopup : Popup
{
    public static SharePopup Instance;

    void Awake()
    {
        Instance = this;
        Close();
    }

    public void ShareNow()
    {
        GirlGameConfigs.mee.shareFB();
        Close();
    }
}

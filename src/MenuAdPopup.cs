using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the cloud's menu ad image; a click opens its link.
/// </summary>
public class MenuAdPopup : MonoBehaviour
{
    public static MenuAdPopup Instance;
    public RawImage adImage;

    void Awake()
    {
        Instance = this;
        Close();
    }

    public void ShowMenuAd(Texture2D texture)
    {
        adImage.texture = texture;
        gameObject.SetActive(true);
    }

    public void AdClicked()
    {
        Application.OpenURL(GirlGameConfigs.menuAdClickLink);
        Close();
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}

// Stand-in for the Google+ buttons plug-in: it logs its calls and keeps the buttons shown or hidden.
using UnityEngine;

public class PlusButtonsAPIExample : MonoBehaviour
{
    public static PlusButtonsAPIExample mee;
    public bool showInMenu, showInLevelSelectionOrUpgrade, showInIngame, showInLC, showInLF, showInPreLF;
    public bool buttonsShown;

    void Awake() { mee = this; }
    public void CreatePlusButtons(string url) { Debug.Log("PlusButtons created for " + url); buttonsShown = true; }
    public void HideButtons() { Debug.Log("PlusButtons hidden"); buttonsShown = false; }
    public void ShoweButtons() { Debug.Log("PlusButtons shown"); buttonsShown = true; }
}

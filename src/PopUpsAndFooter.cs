/*
 * Copies six inspector-set visibility flags into matching static fields on NewUI when the object
 * wakes.
 */
using UnityEngine;
using UnityEngine.UI;
public class PopUpsAndFooter : MonoBehaviour
{
    public bool showInMenu;
    public bool showInLevelSelectionOrUpgrade;
    public bool showInIngame;
    public bool showInLC;
    public bool showInLF;
    public bool showInPreLF;
    /// <summary>
    /// Static fields are shared, so if several PopUpsAndFooter objects wake, the last one decides
    /// every flag.
    /// </summary>
    void Awake()
    {
        NewUI.showInMenu = showInMenu;
        NewUI.showInLevelSelectionOrUpgrade = showInLevelSelectionOrUpgrade;
        NewUI.showInIngame = showInIngame;
        NewUI.showInLC = showInLC;
        NewUI.showInLF = showInLF;
        NewUI.showInPreLF = showInPreLF;
    }
}

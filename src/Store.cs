using UnityEngine;

public class Store : MonoBehaviour
{
    /// <summary>
    /// skus[1] is the unlock-all product that InappSuccessCallBacks answers with Menupage.unlockAll.
    /// </summary>
    public void clicked_unlockall()
    {
        GirlGameConfigs.mee.BUY(1, true);
    }
}

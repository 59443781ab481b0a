/// <summary>
/// A popup that hides itself in Awake; BuyNow starts the discount purchase, then closes.
/// </summary>
public class DiscountPopup : Popup
{
    public static DiscountPopup Instance;

    void Awake()
    {
        Instance = this;
        Close();
    }

    public void BuyNow()
    {
        Prime31.GoogleIAB.purchaseProduct(GirlGameConfigs.discountID);
        Close();
    }
}

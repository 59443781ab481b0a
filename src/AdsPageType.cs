/// <summary>
/// The page an ad call comes from; getCurrentPageid maps it to the promo panel's page.
/// </summary>
public enum AdsPageType
{
    menu,
    upgradeOrLevelSelection,
    ingame,
    lf,
    prelf,
    lc,
    BlankPage
}

/// <summary>
/// What a watched rewarded video pays out; read by CallBAcksVideoInapps.VideoWatchedCallBacks.
/// </summary>
public enum GTARewardType
{
    videoRewardCoins,
    videoRewardCoinsDouble,
    unlockClothes,
    unlockmissions,
    fullhealthresume
}

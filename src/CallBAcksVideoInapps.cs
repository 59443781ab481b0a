/*
 * Turns the results of rewarded videos, Google Play purchases (Prime31 GooglePurchase) and
 * promo-code checks into game effects. Each handler reads shared static state on GirlGameConfigs
 * instead of taking it as an argument: the pending reward kind in currentRewardDetrails, the
 * product list in mee.skus and several PlayerPrefs keys. The reward kind must therefore be set
 * before the video callback arrives. Coin rewards from videos and promo codes pass through
 * AddCoinsCallBack.
 */
using UnityEngine;
using Prime31;

public class CallBAcksVideoInapps : MonoBehaviour
{
		public void VideoWatchedCallBacks(bool watchedFully = true)
		{
				Debug.LogError("VideoWatchedCallBacks=" + watchedFully);

				// A false flag shows a toast and returns early, so no reward branch runs.
				if (watchedFully == false)
				{
						GirlGameConfigs.jarToast("Not rewarded..!");
						return;
				}
				// The reward kind is read from shared state at callback time; for example,
				// videoRewardCoinsDouble with videoRewardCoinsToAdd of 50 adds 100.
				if (GirlGameConfigs.currentRewardDetrails == GTARewardType.videoRewardCoins)
				{

						AddCoinsCallBack(GirlGameConfigs.mee.videoRewardCoinsToAdd);
						if (WatchVideoPop.Instance)
						{
								// The single-coin reward shows the popup again, while the doubled
								// reward closes it.
								WatchVideoPop.Instance.gameObject.SetActive(true);
						}
				}
				else if (GirlGameConfigs.currentRewardDetrails == GTARewardType.videoRewardCoinsDouble)
				{
						AddCoinsCallBack(GirlGameConfigs.mee.videoRewardCoinsToAdd * 2);
						if (WatchVideoPop.Instance)
						{
								WatchVideoPop.Instance.CloseMe();
						}
				}
				else if (GirlGameConfigs.currentRewardDetrails == GTARewardType.unlockClothes)
				{
						Changesubbuttons.instance.unlockvideoSucess();
				}
				else if (GirlGameConfigs.currentRewardDetrails == GTARewardType.unlockmissions)
				{

				}
				else if (GirlGameConfigs.currentRewardDetrails == GTARewardType.fullhealthresume)
				{
						GirlGameConfigs.jarToast("full health not implemented..");
				}
		}



		//********Inapp
		public void InappSuccessCallBacks(GooglePurchase purchase)
		{
				Debug.LogError("InappSuccessCallBacks");


				//Check product id
				if (purchase.productId == GirlGameConfigs.mee.skus[0])
				{
						Debug.Log("Removed Ads.done.");
						// The PlayerPrefs value keeps the no-ads state across sessions, and
						// no4Popups applies it to the current run.
						PlayerPrefs.SetString(GirlGameConfigs.NoAdsDone, "true");
						GirlGameConfigs.no4Popups = true;

				}
				else if (purchase.productId == GirlGameConfigs.mee.skus[1])
				{
						Debug.Log("Unlock your product here");
						Menupage.instance.unlockAll();
				}
				else if (purchase.productId == GirlGameConfigs.mee.skus[2])
				{
						Debug.Log("Unlock your product here");
				}
				else if (purchase.productId == GirlGameConfigs.mee.skus[3])
				{
						Debug.Log("Unlock your product here");
				}
				else if (purchase.productId == GirlGameConfigs.discountID)
				{
						Debug.Log("Unlock Pro.done............Discount Rewards hear");

				}
		}
		//==========interstitial AD 4 rotation==========
		public void showRotationAds_Start()
		{
				Debug.Log("showRotationAds_Start=" + GirlGameConfigs.currentPageType);
		}
		public void showRotationAds_End()
		{
				Debug.Log("showRotationAds_End = " + GirlGameConfigs.currentPageType);
		}

		///........CallBacks

		public void AddCoinsCallBack(int addedcoins)
		{
				GirlGameConfigs.jarToast("Coins added... " + addedcoins);
				GirlGameConfigs.jarToast("Developer pls check Not Implemented AddCoins method in CallBacks Class");
		}

		//PromoCodeMethods

		public void onPromoCodeCallBack(string data)
		{
				if (data == "yes")
				{
						// An empty stored value means the code is unused; storing "Used" makes any
						// later "yes" report it as already used.
						if (string.IsNullOrEmpty(PlayerPrefs.GetString("IsPromocodeUsed", string.Empty)))
						{
								PlayerPrefs.SetString("IsPromocodeUsed", "Used");
								GirlGameConfigs.jarToast("Successfully Promo Code activated..!");
								AddCoinsCallBack(0);
						}
						else
						{
								GirlGameConfigs.jarToast("Promo Code already used..!");
						}
				}
				else
				{
						GirlGameConfigs.jarToast("Promo Code Invalid..!");
				}
				// This test is separate from the one above, so this string also reaches the
				// invalid toast before the level value is stored.
				if (data == "UNLOCK_ALL_PROMO_CODE_PLACEHOLDER")
				{
						PlayerPrefs.SetInt("UnlockedL", 550);
						GirlGameConfigs.jarToast("All Level Unlocked...Go to menu and come back..");
				}
		}
}

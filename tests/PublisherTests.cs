/*
 * Exercises the publisher layer reached through GirlGameConfigs and its popups, from a booted
 * Menu. Actions that would leave the app, such as store calls, opened links, shares and native
 * popups, are checked by the lines they write to the captured log. Server answers come from JSON
 * files that Server writes before Boot, and Welcome builds the welcome data those tests need.
 * Timed rules, such as gaps between ads and delayed coin rewards, are checked by running the
 * engine for set seconds.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PublisherTests : GameTest
{
    /// <summary>
    /// Boots, runs one more frame, and returns the static GirlGameConfigs instance.
    /// </summary>
    static GirlGameConfigs Menu()
    {
        Boot();
        Engine.Step();
        return GirlGameConfigs.mee;
    }

    [Fact]
    public void RewardedVideoPaysCoinsAndDoubleCoins()
    {
        GirlGameConfigs g = Menu();
        // The first video pays 50 and opens the double-coins popup; watching the second video logs
        // 100 and closes the popup.
        g.showAnyRewardedVideo(GTARewardType.videoRewardCoins);
        Assert.Contains("Coins added... 50", Log);
        Assert.True(WatchVideoPop.Instance.gameObject.activeSelf);
        Assert.Equal("50 coins added successfully..\nwatch one more video to get 50 coins", WatchVideoPop.Instance.descriptionTxt.text);
        WatchVideoPop.Instance.WatchAndEarnDouble();
        Assert.Contains("Coins added... 100", Log);
        Assert.False(WatchVideoPop.Instance.gameObject.activeSelf);
        g.onVideoRewarded(false);
        Assert.Contains("Not rewarded..!", Log);
    }

    [Fact]
    public void PurchasesAnswerUnpaidUnlessTheStoreIsPaid()
    {
        GirlGameConfigs g = Menu();
        // BUY(0) asks the store for noads; NoAdsDone becomes "true" only once the store reports
        // paid.
        g.BUY(0, true);
        Assert.Contains("GoogleIAB.purchaseProduct noads", Log);
        Assert.NotEqual("true", PlayerPrefs.GetString(GirlGameConfigs.NoAdsDone));
        Prime31.GoogleIAB.paid = true;
        g.BUY(0, true);
        Assert.Equal("true", PlayerPrefs.GetString(GirlGameConfigs.NoAdsDone));
        Engine.Step();
        // BUY(1) clears category 7's lock string to all zeros without consuming the product, while
        // BUY(2, false) consumes the coins product.
        g.BUY(1, true);
        Assert.Equal("0000000000", PlayerPrefsX.GetStringArray("AllObjs")[7]);
        Assert.DoesNotContain("consumeProduct", Log);
        g.BUY(2, false);
        Assert.Contains("GoogleIAB.consumeProduct coins", Log);
        // Two inventory queries are expected to report restored purchases only once.
        g.SendMessage("queryInventory");
        g.SendMessage("queryInventory");
        Assert.Equal(1, Count("Error: Purchases restored..!"));
    }

    [Fact]
    public void PromoCodeWorksOnce()
    {
        GirlGameConfigs g = Menu();
        // The code is matched ignoring case and surrounding spaces, so " smile MORE " is accepted,
        // and a second use is refused.
        g.usePromoCode("Enter your code");
        Assert.Contains("showPromoCode(Enter your code, SmileMore)", Log);
        g.PromoCodeFromUser("wrong");
        Assert.Contains("Promo Code Invalid..!", Log);
        g.PromoCodeFromUser(" smile MORE ");
        Assert.Contains("Successfully Promo Code activated..!", Log);
        g.PromoCodeFromUser("SmileMore");
        Assert.Contains("Promo Code already used..!", Log);
    }

    [Fact]
    public void PageAdsKeepTheirGapAndStopWithNoAds()
    {
        // With these welcome values, the first lc page shows an ad and a second one soon after
        // shows none. After 30 more seconds an lf page shows the second ad and opens the rate
        // popup.
        Server(("getWelcomeData", Welcome("lclfrotads", "2", "addelay", "30", "rate", "10_5_Rate now")));
        Boot();
        Engine.Run(0.5f);
        GirlGameConfigs g = GirlGameConfigs.mee;
        g.showRotationAds(5, AdsPageType.lc);
        Assert.Contains("showRotationAds_Start=lc", Log);
        Assert.Contains("showRotationAds_End = lc", Log);
        Assert.Contains("Analytics event LC 5", Log);
        Assert.Equal(1, Count("Advertisement.Show normal"));
        Engine.Run(2.1f);
        Assert.True(NewUI.Instance.panels[0].activeSelf);
        g.showRotationAds(5, AdsPageType.lc);
        Assert.Equal(1, Count("Advertisement.Show normal"));
        Assert.Contains("No Ads At this Moment", Log);
        Engine.Run(30f);
        Assert.False(RatePopup.Instance.gameObject.activeSelf);
        g.showRotationAds(6, AdsPageType.lf);
        Assert.Equal(2, Count("Advertisement.Show normal"));
        Assert.Contains("Analytics event LF 6", Log);
        Assert.True(RatePopup.Instance.gameObject.activeSelf);
        // With NoAdsDone set, later lc and prelf pages show no ad even after the gap; the ingame
        // page still logs its analytics event and hides panel 0.
        PlayerPrefs.SetString(GirlGameConfigs.NoAdsDone, "true");
        Engine.Run(31f);
        g.showRotationAds(7, AdsPageType.lc);
        g.showRotationAds(7, AdsPageType.prelf);
        Assert.Equal(2, Count("Advertisement.Show normal"));
        g.showRotationAds(8, AdsPageType.ingame);
        Assert.Contains("Analytics event INL 8", Log);
        Assert.False(NewUI.Instance.panels[0].activeSelf);
    }

    [Fact]
    public void PromoPanelShowsEachPagesGamesAndSocialButtons()
    {
        // Images of widths 3, 5 and 7 let the test tell from texture width which entry each panel
        // shows.
        string a = Png(3), b = Png(5), c = Png(7);
        // Each value is a list of entries joined by "||", and each entry has three parts joined by
        // "==": name, image address and link.
        var ads = new Dictionary<string, string> { ["popupad1"] = "a==" + a + "==https://a0.example||b==" + b + "==https://a1.example",
            ["popupad2"] = "c==" + c + "==https://b0.example", ["popupad3"] = "false", ["popupad4"] = "false" };
        Server(("getWelcomeData", Welcome()), ("get16popupAds", JsonConvert.SerializeObject(new { FinalObj = ads })));
        Boot();
        Engine.Run(0.2f);
        NewUI ui = NewUI.Instance;
        Assert.All(ui.panels, p => Assert.True(p.activeSelf));
        // At first, slot 0 shows popupad1's first entry and slot 1 shows popupad2's; after
        // ShowAllNewUI(1), slot 0 moves to popupad1's second entry.
        Assert.Equal((3, 7), (ui.mgImages[0].sprite.texture.width, ui.mgImages[1].sprite.texture.width));
        ui.ShowGame(0);
        Assert.Contains("OpenURL https://a0.example", Log);
        GirlGameConfigs.mee.showRotationAds(1, AdsPageType.upgradeOrLevelSelection);
        Assert.False(ui.panels[1].activeSelf);
        ui.ShowAllNewUI(1);
        Assert.Equal((5, 7), (ui.mgImages[0].sprite.texture.width, ui.mgImages[1].sprite.texture.width));
        Assert.NotNull(ui.buttons[1].GetComponent<TweenLoop>());
        ui.ShowGame(1);
        Assert.Contains("OpenURL https://b0.example", Log);
        // Each of these shows its own panel and hides another one.
        ui.ShowHeader();
        Assert.True(ui.panels[0].activeSelf && !ui.panels[1].activeSelf);
        ui.ShowKMiddle();
        Assert.True(ui.panels[1].activeSelf && !ui.panels[2].activeSelf);
        ui.ShowFooter();
        Assert.True(ui.panels[2].activeSelf && !ui.panels[0].activeSelf);

        // The buttons hide at once, but the 100, 200 and 300 coin rewards appear only after about
        // 3 seconds.
        ui.Subscribe();
        ui.Follow();
        ui.LikeGame();
        Assert.Contains("OpenURL https://www.youtube.com/user/examplegames/feed", Log);
        Assert.False(ui.buttons[1].activeSelf || ui.buttons[2].activeSelf || ui.buttons[3].activeSelf);
        Assert.DoesNotContain("Coins added... 300", Log);
        Engine.Run(3.1f);
        Assert.Contains("Coins added... 100", Log);
        Assert.Contains("Coins added... 200", Log);
        Assert.Contains("Coins added... 300", Log);
        // With an empty link, MoreGames hides its label and opens the store search by publisher id
        // instead.
        GirlGameConfigs.MoreGamesHtmlLink = "";
        ui.MoreGames();
        Assert.False(ui.mGamesLabel.activeSelf);
        Assert.Contains("OpenURL market://search?q=pub:" + GirlGameConfigs.moreGamePubId, Log);
        ui.UnlockAll();
        Assert.Contains("purchaseProduct unlockeverything", Log);
        ui.RateGame();
        Assert.Equal("Dentist", RatePopup.Instance.HeadLine.text);
        NewUI.popups4Heading = "Our Games";
        ui.SetTitle();
        Assert.Equal("Our Games", ui.titleRight.text);
        SceneManager.LoadScene("Menu");
        Engine.Step();
        Assert.False(ui.panels[2].activeSelf);
    }

    [Fact]
    public void MenuAdOnBootAndInternalAdForTheFourthSlot()
    {
        Server(("getWelcomeData", Welcome("mimg", "g1==" + Png(3) + "==https://click.example", "lclfrotads", "4")),
            ("getInternalAds", JsonConvert.SerializeObject(new { FinalObj = new Dictionary<string, string> { ["internalad"] = "g2==" + Png(9) + "==https://click2.example", ["adCounter"] = "0" } })));
        Boot();
        Engine.Run(0.3f);
        // The menu ad from mimg (width 3) is shown on boot; after it is closed, the lc page is
        // expected to show the internal ad (width 9), whose click opens its link and closes the
        // popup.
        Assert.Equal(3, MenuAdPopup.Instance.adImage.texture.width);
        Assert.Contains("setSeenGames NetWork error", Log);
        MenuAdPopup.Instance.Close();
        GirlGameConfigs.mee.showRotationAds(2, AdsPageType.lc);
        Assert.True(MenuAdPopup.Instance.gameObject.activeSelf);
        Assert.Equal(9, MenuAdPopup.Instance.adImage.texture.width);
        MenuAdPopup.Instance.AdClicked();
        Assert.Contains("OpenURL https://click2.example", Log);
        Assert.False(MenuAdPopup.Instance.gameObject.activeSelf);
    }

    [Fact]
    public void RateShareAndDiscountPopupsAct()
    {
        GirlGameConfigs g = Menu();
        RatePopup.Instance.Open("Dentist", "Rate?");
        Assert.Equal("Rate?", RatePopup.Instance.Description.text);
        // Rating stores "rated", hides button 0 and opens the store page.
        RatePopup.Instance.RateNow();
        Assert.Equal("true", PlayerPrefs.GetString("rated"));
        Assert.False(NewUI.Instance.buttons[0].activeSelf);
        Assert.Contains("OpenURL market://details?id=", Log);
        Assert.False(RatePopup.Instance.gameObject.activeSelf);
        SharePopup.Instance.Open("Dentist", "Share?");
        Assert.True(SharePopup.Instance.gameObject.activeSelf);
        SharePopup.Instance.ShareNow();
        Assert.Contains("shareFB(" + g.uponsharelink + ")", Log);
        // The discount popup buys whichever product id discountID holds.
        GirlGameConfigs.discountID = "disc50";
        DiscountPopup.Instance.Open("Dentist", "Half price");
        DiscountPopup.Instance.BuyNow();
        Assert.Contains("purchaseProduct disc50", Log);
        Assert.False(DiscountPopup.Instance.gameObject.activeSelf);
    }

    [Fact]
    public void FeedbackIsSentOrToastedWithoutSupportMail()
    {
        GirlGameConfigs g = Menu();
        FeedBackPopup.Instance.Open("Feedback", "Tell us");
        Assert.True(FeedBackPopup.Instance.gameObject.activeSelf);
        FeedBackPopup.Instance.feedBackText.text = "Great";
        FeedBackPopup.Instance.FeedBackNow();
        Assert.Contains("sendGmail(Dentist, Great, support@example.com)", Log);
        Assert.False(FeedBackPopup.Instance.gameObject.activeSelf);
        // With no support email, sending logs a notice instead of mailing.
        g.supportEmail = "";
        FeedBackPopup.Instance.Open("Feedback", "Tell us");
        FeedBackPopup.Instance.FeedBackNow();
        Assert.Contains("Support Email  not mentioned in editor.!", Log);
        FeedBackPopup.Instance.Open("Feedback", "Tell us");
        FeedBackPopup.Instance.Close();
        Assert.False(FeedBackPopup.Instance.gameObject.activeSelf);
    }

    [Fact]
    public void SharingGoesToThePlugIn()
    {
        GirlGameConfigs g = Menu();
        g.shareWhatsapp();
        g.shareTwitter("hello");
        g.shareFB();
        g.shareFBMessenger("hi");
        Assert.Contains("shareWhatsapp(" + g.uponsharelink + ")", Log);
        Assert.Contains("shareTwitter(hello)", Log);
        Assert.Contains("shareFB(" + g.uponsharelink + ")", Log);
        Assert.Contains("shareFBMessenger(hi)", Log);
        g.shareunlock();
        // shareunlock opens the web sharer with the share link escaped as URI data.
        Assert.Contains("OpenURL https://www.facebook.com/sharer/sharer.php?u=" + System.Uri.EscapeDataString(g.uponsharelink), Log);
        // The screenshot share runs a frame later, while sharing an existing texture is immediate
        // and destroys the texture on the next step.
        g.ShareScreehshotFullScreen();
        Assert.DoesNotContain("StartShareIntentMedia", Log);
        Engine.Step();
        Assert.Contains("StartShareIntentMedia(Hello Share Intent, This is my text to share, , iVBOR", Log);
        var tex = new Texture2D(4, 4);
        g.PostScreenshotAlreadyImg(tex);
        Assert.Equal(2, Count("StartShareIntentMedia"));
        Engine.Step();
        Assert.True(tex == null);
        // The iOS native share call is expected to throw DllNotFoundException here.
        Assert.Throws<System.DllNotFoundException>(() => g.IOSShare("x"));
    }

    [Fact]
    public void ThreeRemindersAreSetAtStart()
    {
        Menu();
        Assert.Contains("getLocalNotifValues()", Log);
        Assert.Contains("CancleAllLocalNotifs()", Log);
        // The three reminders are 1, 2 and 3 days ahead in milliseconds: 86,400,000 ms is 24
        // hours.
        foreach (string ms in new[] { "86400000", "172800000", "259200000" })
            Assert.Matches("createLocalNotification\\((\\d+ Free Coins, .*|Watch Video Now )Dentist, Dentist, " + ms + "\\)", Log);
        // No reminder text may keep the unfilled coins placeholder.
        Assert.DoesNotContain("coins#######", Log);
    }

    [Fact]
    public void WebPagesExitPageAndMoreGames()
    {
        Server(("getWelcomeData", Welcome("exit", "https://exit.example", "web2", "https://page2.example")));
        Boot();
        Engine.Run(0.2f);
        GirlGameConfigs.mee.showWebViewAt(2);
        Assert.Contains("showWebview(https://page2.example)", Log);
        Input.SetKey(KeyCode.Escape, true);
        Engine.Step();
        // Escape opens the exit page, so the exit page and page 2 have each been shown once.
        Assert.True(BribeviaMoreGames.mee.IsExitShowing);
        Assert.Equal(2, Count("showWebview(https://exit.example)") + Count("showWebview(https://page2.example)"));
        GirlGameConfigs.MoreGamesHtmlLink = "https://more.example/games.html";
        BribeviaMoreGames.mee.ShowMoreGames();
        Assert.True(BribeviaMoreGames.mee.IsMoreGamesShowing);
        Assert.Contains("showWebview(https://more.example/games.html)", Log);
        // A "false" web-view callback clears both the exit and the more-games flags.
        GirlGameConfigs.mee.webviewcallback("false");
        Assert.False(BribeviaMoreGames.mee.IsExitShowing || BribeviaMoreGames.mee.IsMoreGamesShowing);
        // Restored because the field is static.
        GirlGameConfigs.MoreGamesHtmlLink = "";
    }

    [Fact]
    public void PlugInCallbacksAndCalls()
    {
        GirlGameConfigs g = Menu();
        GirlGameConfigs.ratingCoins = 25;
        g.OnRateClicked("yes");
        Assert.Contains("Coins 25 added..!", Log);
        g.OnEmail("kid@example.com");
        g.OnEmail("no");
        Assert.Contains("got email and sending =kid@example.com", Log);
        Assert.Contains("user email not giving", Log);
        g.onPromoCode("nope");
        Assert.Contains("Promo Code Invalid..!", Log);
        g.showCustomPopup("Quit?", "Yes", "No");
        g.showCustomPopup("Quit?", "Yes", "No", "Title", "7");
        Assert.Contains("SHOWPOPUP(Quit?, Yes, No, )", Log);
        Assert.Contains("SHOWPOPUP(Quit?, Yes, No, Title, 7)", Log);
        Assert.False(GirlGameConfigs.isGameInstalled("com.example.other"));
        // The local address is either four dot-separated numbers or empty.
        Assert.Matches("^(\\d+\\.){3}\\d+$|^$", g.LocalIPAddress());
        g.clickstorePHP("com.example.other", "icon");
        // The store click reports fail off the main thread, so the engine is stepped until both
        // errors are logged, giving up after 30 real seconds.
        for (var clock = System.Diagnostics.Stopwatch.StartNew(); Count("Error at ") < 2 && clock.Elapsed.TotalSeconds < 30; System.Threading.Thread.Sleep(5)) Engine.Step();
        Assert.Contains("Error at click to server..", Log);
        Assert.Contains("Error at install to server..", Log);
    }
}

/*
 * Boots the game against scripted server replies and advances the engine clock to check the splash
 * screen, the menu and the scene buttons. The first two tests cover the splash: one with a null
 * welcome reply, which the splash follows with loading dots, a movie call and an error line before
 * Menu opens, and one with no reply at all. MenuTests then check three things: how welcome keys
 * fill GirlGameConfigs, how the menu intro locks and then frees its buttons, and where each scene
 * button leads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BootTests : GameTest
{
    [Fact]
    public void SplashCountsDotsUntilTheMenuOpens()
    {
        // A null welcome reply leads to the cloud error line asserted below, not to the network
        // error of the second test.
        Server(("getWelcomeData", "null"));
        Boot();
        TextMesh dots = Object.FindObjectOfType<TextMesh>();
        GameObject label = Object.FindObjectOfType<Loading>().loadingTxt;
        // Right after Boot there is one dot and the loading label is hidden; the label shows only
        // once the first second has passed.
        Assert.Equal("Loading.", dots.text);
        Assert.False(label.activeSelf);
        // Dot timing: at 1 s there are two dots, at 1.5 s three, and at 2 s they wrap back to one.
        Engine.Run(1f);
        Assert.Contains("PlayFullScreenMovie BribeviaLogoAnimated.mp4", Log);
        Assert.Equal("Loading..", dots.text);
        Assert.True(label.activeSelf);
        Engine.Run(0.5f);
        Assert.Equal("Loading...", dots.text);
        Engine.Run(0.5f);
        Assert.Equal("Loading.", dots.text);
        Assert.Contains("Cloud Games Error..!", Log);
        // At 2 + 12.9 = 14.9 s the scene is still Boot, and 0.2 s later, at 15.1 s, it is Menu, so
        // the switch must fall between these times; changing the splash length breaks one of the
        // two asserts.
        Engine.Run(12.9f);
        Assert.Equal("Boot", SceneManager.GetActiveScene().name);
        Engine.Run(0.2f);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        // Once the menu is up, the loading label's parent object is switched off.
        Assert.False(label.transform.parent.gameObject.activeSelf);
    }

    [Fact]
    public void WithoutServerTheErrorToastAndTheMenu()
    {
        // With no Server call the welcome request gets no reply, and a single step already reaches
        // Menu.
        Boot();
        Engine.Step();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Contains("Network Connection Error!", Log);
    }
}

public class MenuTests : GameTest
{
    [Fact]
    public void CloudConfigSetsEachValue()
    {
        // The widths 3 and 5 are what the asserts below read back, so they tell the menu ad image
        // apart from the popup image.
        string menuAd = Png(3), popup = Png(5);
        // Welcome takes key and value pairs. The rate, share and discount values split on '_', and
        // the image values join a prefix, an image and a link with '=='.
        Server(("getWelcomeData", Welcome("addelay", "30", "mimg", "g1==" + menuAd + "==https://click.example", "exit", "https://exit.example",
            "rate", "60_25_Rate us!", "share", "0_10_Share it", "discounthalf", "0_disc50_Half price", "uponlink", "https://share.example",
            "moregamepubid", "PubCo", "popupad", "p1==" + popup + "==https://popup.example", "socialcoins", "yes",
            "extrakeys", "{\"4popuptext\":\"Top Dentist Games\",\"needPreFailAd\":\"1\"}")));
        Boot();
        // 0.2 s is enough for the reply to be applied and for Menu to load.
        Engine.Run(0.2f);
        GirlGameConfigs g = GirlGameConfigs.mee;
        Assert.Equal(30, g.AdtoAdDealy);
        Assert.True(MenuAdPopup.Instance.gameObject.activeSelf);
        Assert.Equal(3, MenuAdPopup.Instance.adImage.texture.width);
        Assert.Equal("https://click.example", GirlGameConfigs.menuAdClickLink);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Equal("https://exit.example", BribeviaMoreGames.ExitPageURL);
        Assert.Contains("justLoadWebview(https://exit.example)", Log);
        // Trace: "60_25_Rate us!" becomes 60 s of rating time, 25 coins and the message "Rate
        // us!".
        Assert.Equal((60, 25, "Rate us!"), (g.ratingTimeInSec, GirlGameConfigs.ratingCoins, GirlGameConfigs.rateMessage));
        Assert.Equal((10, "Share it"), (GirlGameConfigs.shareCoins, GirlGameConfigs.shareMessage));
        Assert.Equal(("disc50", "Half price"), (GirlGameConfigs.discountID, GirlGameConfigs.discountMessage));
        // The discount ID is also written into slot 4 of skus.
        Assert.Equal("disc50", g.skus[4]);
        Assert.Equal("https://share.example", g.uponsharelink);
        Assert.Equal("PubCo", GirlGameConfigs.moreGamePubId);
        Assert.Equal(5, GirlGameConfigs.popupAdImg.width);
        Assert.Equal("Get 100\n Coins", NewUI.Instance.allTxts[0].text);
        // The 4popuptext entry of the extrakeys JSON sets the left title text.
        Assert.Equal("Top Dentist Games", NewUI.Instance.titleLeft.text);
        Assert.Contains("calling getInternalAds", Log);
    }

    [Fact]
    public void CloudRateShareAndDiscountByLevels()
    {
        // Rate and discount carry comma lists in their first field, so they become level lists;
        // share has a single 2, yet its level list is expected to be empty.
        Server(("getWelcomeData", Welcome("rate", "3,5_25_Rate", "share", "2_10_Share", "discounthalf", "4,6_d1_Half")));
        Boot();
        GirlGameConfigs g = GirlGameConfigs.mee;
        // isLevelBased is set after Boot but before the reply is applied at 0.2 s, so the first
        // fields are read as levels rather than seconds.
        g.isLevelBased = true;
        Engine.Run(0.2f);
        Assert.Equal(new[] { 3, 5 }, g.ratingTimeInLevels);
        Assert.Equal(new[] { 4, 6 }, g.discountInLevels);
        Assert.Empty(g.shareInLevels);
        Assert.Contains("R should be Levels Based.", Log);
        // Level 4 is in the discount list. The popup is still hidden at 4.9 s and shown at 5.1 s,
        // so it waits about five seconds.
        g.showRotationAds(4, AdsPageType.lc);
        Engine.Run(4.9f);
        Assert.False(DiscountPopup.Instance.gameObject.activeSelf);
        Engine.Run(0.2f);
        Assert.True(DiscountPopup.Instance.gameObject.activeSelf);
        Assert.False(RatePopup.Instance.gameObject.activeSelf);
        // Level 5 is in the rate list, but the lf page type leaves the rate popup hidden; the lc
        // call that follows shows it.
        g.showRotationAds(5, AdsPageType.lf);
        Engine.Run(5.1f);
        Assert.False(RatePopup.Instance.gameObject.activeSelf);
        g.showRotationAds(5, AdsPageType.lc);
        Engine.Run(5.1f);
        Assert.True(RatePopup.Instance.gameObject.activeSelf);
    }

    [Fact]
    public void MenuIntroMusicLocksAdPageAndButtons()
    {
        Boot();
        Engine.Run(0.05f);
        Menupage menu = Object.FindObjectOfType<Menupage>();
        // At 0.05 s the title still sits at y 800; two seconds later it has slid to 0 and the
        // title and play animators are on.
        Assert.Equal(800f, menu.title.transform.localPosition.y);
        Assert.Equal("clip0", LoopSoundManager.Instance.GetComponent<AudioSource>().clip.name);
        Assert.True(LoopSoundManager.Instance.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(8, PlayerPrefsX.GetStringArray("AllObjs").Length);
        Assert.Equal(AdsPageType.menu, GirlGameConfigs.currentPageType);
        Assert.True(NewUI.Instance.panels[2].activeSelf);
        Engine.Run(2f);
        Assert.Equal(0f, menu.title.transform.localPosition.y);
        Assert.True(menu.title.GetComponent<Animator>().enabled && menu.playbtn.GetComponent<Animator>().enabled);
        Engine.Run(1.5f);
        // By 3.55 s after boot, the menu has asked for rotation ads twice.
        Assert.Equal(2, Count("showRotationAds menu"));

        // With Escape held, the first play click leaves the scene at Menu. The buttons load scenes
        // only after webviewcallback("false").
        Input.SetKey(KeyCode.Escape, true);
        Engine.Step();
        menu.clicked_play();
        Engine.Step();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        GirlGameConfigs.mee.webviewcallback("false");
        // Settings, Store and settings are not registered here, so each click is judged by its
        // load-failure line in Log.
        foreach (var (click, scene) in new (System.Action, string)[] { (menu.clicked_settings, "Settings"), (menu.clicked_store, "Store"), (menu.settings1, "settings") })
        {
            click();
            Engine.Step();
            Assert.Contains("Scene '" + scene + "' couldn't be loaded", Log);
        }
        menu.clicked_play();
        Engine.Step();
        Assert.Equal("InGame", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SceneButtonsOpenTheirScenes()
    {
        Boot();
        Engine.Step();
        // changespa opens InGame, changederssing opens Game, and playbutton tries levelselection,
        // which is not registered.
        var buttons = Scenes.Add<changescene1>("Buttons");
        buttons.changespa();
        Engine.Step();
        Assert.Equal("InGame", SceneManager.GetActiveScene().name);
        Scenes.Add<changescene1>("Buttons").changederssing();
        Engine.Step();
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Scenes.Add<changescene1>("Buttons").playbutton();
        Engine.Step();
        Assert.Contains("Scene 'levelselection' couldn't be loaded", Log);
        GameObject close = Scenes.Add<OnMouseClick>("closebtn").gameObject;
        close.SendMessage("OnMouseDown");
        Engine.Step();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);

        // resetGame reloads Game: the old controller compares equal to null afterwards while a new
        // instance is set.
        GameController before = DressUpScene.Open().game;
        before.resetGame();
        Engine.Step();
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Assert.True(before == null && GameController.instance != null);
        LevelComplete.instance.nextgo();
        Engine.Step();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }
}

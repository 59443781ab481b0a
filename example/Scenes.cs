// The scenes' objects built in code, as the scene files would hold them (placeholder sprites and
// clips, no art).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Boot and Menu run inside Engine.Build once SceneManager loads their scene, and Build holds back
/// Awake until the method returns, so fields wired after AddComponent, such as wheel.loadingTxt,
/// are already set when each component's Awake runs.
/// </summary>
public static class Scenes
{
    public static GameObject Obj(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// Each call makes a fresh object named after name; any component that T requires is added
    /// before it by AddComponent.
    /// </summary>
    public static T Add<T>(string name, GameObject parent = null) where T : Component
    {
        return Obj(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// A silent mono clip of 44100 samples at 44100 Hz, so its length is 44100 / 44100 = 1 s, and a
    /// non-looping AudioSource reports isPlaying for that one second.
    /// </summary>
    public static AudioClip Clip(string name)
    {
        return AudioClip.Create(name, 44100, 1, 44100, false);
    }

    /// <summary>
    /// Wires the two Text fields that Popup.Open writes. Each of the three popups closes itself in
    /// its Awake, so after the build it starts inactive with both texts as children.
    /// </summary>
    static T Popup<T>(string name, GameObject parent) where T : Popup
    {
        T popup = Add<T>(name, parent);
        popup.HeadLine = Add<Text>("HeadLine", popup.gameObject);
        popup.Description = Add<Text>("Description", popup.gameObject);
        return popup;
    }

    /// <summary>The boot scene: the splash, and the publisher layer that stays for every scene.</summary>
    public static void Boot()
    {
        Add<Camera>("Main Camera");
        var wheel = Add<BribeviaLoading>("LoadingWheel");
        wheel.loadingTxt = Add<TextMesh>("LoadingText");
        wheel.timuzlogo = Add<SpriteRenderer>("Logo").gameObject;
        wheel.plystore = Add<SpriteRenderer>("PlayStore").gameObject;
        Add<MovieSplashBalutm>("Movie").isBribeviaGames = true;

        var root = Obj("GirlGameConfigs");
        var configs = root.AddComponent<GirlGameConfigs>();
        configs.gameName = "Dentist";
        configs.videoRewardCoinsToAdd = 50;
        configs.promoCode = "Smile More";
        configs.supportEmail = "support@example.com";
        // Index 1 is the unlock-all product: Store.clicked_unlockall calls BUY(1, true).
        configs.skus = new[] { "noads", "unlockall", "coins", "unlockeverything" };
        root.AddComponent<CallBAcksVideoInapps>();
        // Twelve one-second placeholders, clip0 to clip11, held in SoundManager.Clips.
        root.AddComponent<SoundManager>().Clips = Enumerable.Range(0, 12).Select(i => Clip("clip" + i)).ToArray();
        // LoopSoundManager requires an AudioSource, so AddComponent first puts one on root, and
        // its Awake finds it there.
        root.AddComponent<LoopSoundManager>();
        root.AddComponent<PlusButtonsAPIExample>();
        root.AddComponent<BribeviaMoreGames>();
        var footer = root.AddComponent<PopUpsAndFooter>();
        footer.showInMenu = footer.showInLC = footer.showInLF = true;
        var loading = Add<Loading>("Loading", root);
        loading.loadingTxt = Add<Text>("Label", loading.gameObject).gameObject;

        var ui = Add<NewUI>("NewUI", root);
        ui.socialAmountsLocal = new List<int> { 100, 200, 300 };
        // panels[0], [1] and [2] are the header, middle and footer; the lines below hang their
        // children by these indices.
        ui.panels = new[] { Obj("Header", ui.gameObject), Obj("Middle", ui.gameObject), Obj("Footer", ui.gameObject) };
        ui.buttons = new[] { "RateBtn", "SubScribe", "FBLike", "Follow" }.Select(n => Add<Button>(n, ui.panels[2]).gameObject).ToArray();
        // Skip(1) leaves RateBtn without text, so allTxts has three entries, with allTxts[i]
        // belonging to buttons[i + 1]; that is as many entries as socialAmountsLocal holds.
        ui.allTxts = ui.buttons.Skip(1).Select(b => Add<Text>("Text", b)).ToArray();
        ui.mgImages = Enumerable.Range(0, 4).Select(i => Add<Image>("Promo" + i, ui.panels[1])).ToArray();
        ui.titleLeft = Add<Text>("TitleLeft", ui.panels[0]);
        ui.titleRight = Add<Text>("TitleRight", ui.panels[0]);
        ui.mGamesLabel = Obj("MoreGamesBadge", ui.panels[0]);
        Add<Text>("Count", ui.mGamesLabel);

        Popup<RatePopup>("RatePopup", root);
        Popup<SharePopup>("SharePopup", root);
        Popup<DiscountPopup>("DiscountPopup", root);
        // Built by hand rather than through Popup<T>, so that a third Text, feedBackText, can be
        // added.
        var feedback = Add<FeedBackPopup>("FeedBackPopup", root);
        feedback.HeadLine = Add<Text>("HeadLine", feedback.gameObject);
        feedback.Description = Add<Text>("Description", feedback.gameObject);
        feedback.feedBackText = Add<Text>("FeedBack", feedback.gameObject);
        // C# evaluates the Add call before the right side, so Find already sees the new
        // MenuAdPopup object among root's direct children, and AdImage becomes its child.
        Add<MenuAdPopup>("MenuAdPopup", root).adImage = Add<RawImage>("AdImage", root.transform.Find("MenuAdPopup").gameObject);
        Add<WatchVideoPop>("WatchVideoPop", root).descriptionTxt = Add<Text>("Description", root.transform.Find("WatchVideoPop").gameObject);
    }

    /// <summary>The Menu: title, character, the Play, Settings and Store buttons.</summary>
    public static void Menu()
    {
        Add<Camera>("Main Camera");
        var menu = Add<Menupage>("Menu");
        menu.bg = Add<SpriteRenderer>("bg").gameObject;
        menu.charimg = Obj("charimg");
        menu.char1 = Obj("char1");
        menu.title = Add<Animator>("title").gameObject;
        menu.playbtn = Add<Animator>("playbtn").gameObject;
        menu.settingsbtn = Obj("settingsbtn");
        menu.storebtn = Obj("storebtn");
        menu.settings = Obj("settings");
        menu.title.GetComponent<Animator>().enabled = false;
        menu.playbtn.GetComponent<Animator>().enabled = false;
    }
}

/*
 * Drives the dress-up scene through a player's actions and checks the results in the PlayerPrefs
 * lock strings, object states, camera size, sounds and the captured log. Most tests come through
 * FromMenu, which boots, steps, opens Game and steps again, so that both the Menu and the Game
 * scene have run a frame. Timed behaviour is checked by running the engine for set durations and
 * comparing states before and after. Lock strings hold one character per item of a category, with
 * '1' for locked, so tests read them by category and index.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class DressUpTests : GameTest
{
    /// <summary>Boot, the Menu, then the Game scene, as a player goes.</summary>
    static DressUpScene FromMenu()
    {
        Boot();
        Engine.Step();
        DressUpScene s = DressUpScene.Open();
        Engine.Step();
        return s;
    }

    /// <summary>
    /// Child 0 of a button is its Lock image, so an active one marks the item as locked.
    /// </summary>
    static bool Locked(DressUpScene s, int button)
    {
        return s.Buttons()[button].transform.GetChild(0).gameObject.activeSelf;
    }

    [Fact]
    public void GameStartsWithLocksBackgroundCharacterAndAdPage()
    {
        Server(("getWelcomeData", "null"));
        Boot();
        DressUpScene s = DressUpScene.Open();
        // One string per category, each as long as that category's count; '1' marks a locked item,
        // so category 0 has items 4 to 9 locked.
        Assert.Equal(new[] { "0000111111", "0001", "00", "00011", "0000111111", "0000111111", "0000111111", "0000111111" }, PlayerPrefsX.GetStringArray("AllObjs"));
        Assert.Single(new[] { s.backgrounds.Bg1, s.backgrounds.Bg2, s.backgrounds.Bg3, s.backgrounds.bg4 }, b => b.activeSelf);
        Assert.False(s.game.levelcomplete_go.activeSelf || s.game.anim_eyelashes.activeSelf || s.game.anim_lipstick.activeSelf);
        Assert.False(s.game.donebtn.activeSelf);
        // The character starts off to the left at x = -8 and is expected back at 0 within 0.7
        // seconds.
        Assert.Equal(-8f, s.game.char_obj.transform.localPosition.x);
        Assert.Equal(AdsPageType.ingame, GirlGameConfigs.currentPageType);
        Assert.Contains("Analytics event INL 1", Log);
        Engine.Run(0.7f);
        Assert.Equal(0f, s.game.char_obj.transform.localPosition.x);
    }

    [Fact]
    public void CategoryBuildsItsButtonsWithLockMarks()
    {
        DressUpScene s = FromMenu();
        s.items.changeAllButtons(0);
        Engine.Step();
        GameObject[] buttons = s.Buttons();
        Assert.Equal(10, buttons.Length);
        Assert.Equal("0-5", buttons[5].GetComponent<UnityEngine.UI.Image>().sprite.name);
        // This follows "0000111111": the first four items are open and the rest are locked.
        Assert.Equal(new[] { false, false, false, false, true, true, true, true, true, true }, Enumerable.Range(0, 10).Select(i => Locked(s, i)));
        Assert.Equal("videolock", buttons[6].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.Equal("lock", buttons[7].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.True(s.game.donebtn.activeSelf);
        Assert.False(s.game.colorslider.activeSelf);
        // The camera size comes from camSizes for the chosen category: 3 for category 0, then 2.5
        // for category 1.
        Assert.Equal(3f, Camera.main.orthographicSize);
        s.items.changeAllButtons(1);
        Engine.Step();
        Assert.Equal(4, s.Buttons().Length);
        Assert.Equal(2.5f, Camera.main.orthographicSize);
    }

    [Fact]
    public void UnlockedItemIsPutOnAfterTheEffectOrTheAnimation()
    {
        DressUpScene s = FromMenu();
        // An unlocked ordinary item shows the effect first and is put on only when the effect
        // ends, within 0.6 seconds.
        s.Pick(0, 2);
        Assert.True(s.game.eff1.activeSelf);
        Engine.Run(0.6f);
        Assert.False(s.game.eff1.activeSelf);
        Assert.Equal(2, s.Worn(0));

        // The material's HSVA preset is set on category 3's item 1 before it is picked, so the
        // bright slider is expected to take the vector's third component, 0.3.
        Material dye = s.items.char_aces[3].transform.GetChild(1).GetComponent<SpriteRenderer>().material;
        dye.SetVector("_HSVAAdjust", new Vector4(0.1f, 0.2f, 0.3f, 0.4f));
        s.Pick(3, 1);
        Engine.Run(0.6f);
        Assert.Equal(1, s.Worn(3));
        Assert.True(s.game.colorslider.activeSelf);
        Assert.Equal(0.3f, s.colours.bright_slider.value);

        // Category 2 goes through the eyelash animation, and the item is put on only when animdone
        // arrives; category 7 below does the same with the lipstick animation and
        // animdonelipstick.
        s.Pick(2, 1);
        Assert.True(s.game.anim_eyelashes.activeSelf);
        Assert.Equal("starlashes", s.game.anim_eyelashes.GetComponent<Animator>().lastTrigger);
        s.game.anim_eyelashes.SendMessage("animdone");
        Assert.Equal(1, s.Worn(2));
        Assert.False(s.game.anim_eyelashes.activeSelf);

        s.Pick(7, 3);
        Assert.Equal("startlipstick", s.game.anim_lipstick.GetComponent<Animator>().lastTrigger);
        s.game.anim_lipstick.SendMessage("animdonelipstick");
        Assert.Equal(3, s.Worn(7));
        Assert.False(s.game.anim_lipstick.activeSelf);
    }

    [Fact]
    public void SlidersRecolourTheItemAndReset()
    {
        DressUpScene s = FromMenu();
        s.Pick(3, 0);
        Engine.Run(0.6f);
        Material dye = s.items.char_aces[3].transform.GetChild(0).GetComponent<SpriteRenderer>().material;
        // Hue and alpha sliders map to the x and w components of _HSVAAdjust, so (0.5, 0, 0,
        // -0.25) is expected after colorUpdate.
        s.colours.hue_slider.value = 0.5f;
        s.colours.alpha_slider.value = -0.25f;
        s.colours.colorUpdate();
        Assert.Equal(new Vector4(0.5f, 0f, 0f, -0.25f), dye.GetVector("_HSVAAdjust"));
        // Reset is expected to zero both the material vector and the sliders.
        s.colours.resetfun();
        Assert.Equal(new Vector4(0f, 0f, 0f, 0f), dye.GetVector("_HSVAAdjust"));
        Assert.Equal(0f, s.colours.hue_slider.value);
    }

    [Fact]
    public void LockedItemsUnlockByVideoOrByTheUnlockAllPurchase()
    {
        DressUpScene s = FromMenu();
        // Item 4 is the first locked item; after a step its character turns to '0' and its mark
        // hides, while item 5 stays locked.
        s.Pick(0, 4);
        Engine.Step();
        Assert.Equal("0000011111", PlayerPrefsX.GetStringArray("AllObjs")[0]);
        Assert.False(Locked(s, 4));
        Assert.True(Locked(s, 5));

        // Item 8 starts the unlockall purchase and stays locked while the store is unpaid; once
        // paid, a second pick clears every '1' in all eight strings.
        s.Pick(0, 8);
        Assert.Contains("GoogleIAB.purchaseProduct unlockall", Log);
        Assert.True(s.game.isitLocked(0, 8));
        Prime31.GoogleIAB.paid = true;
        s.Pick(0, 8);
        Assert.All(Enumerable.Range(0, 10), i => Assert.False(s.game.isitLocked(0, i)));
        Assert.All(Enumerable.Range(0, 8), c => Assert.DoesNotContain('1', PlayerPrefsX.GetStringArray("AllObjs")[c]));
    }

    [Fact]
    public void LockStringsLockByCharacterAndBeyondTheirLength()
    {
        DressUpScene s = FromMenu();
        // Category 1 is "0001", so index 3 is locked and index 2 is open; category 2 is "00", so
        // index 5 lies past the end, counts as locked and logs the error.
        Assert.True(s.game.isitLocked(1, 3));
        Assert.False(s.game.isitLocked(1, 2));
        Assert.True(s.game.isitLocked(2, 5));
        Assert.Contains("ERROR__no of objects created more", Log);
        // Unlocking index 4 of "00011" changes that one character, giving "00010".
        s.game.unlockitem(3, 4);
        Assert.Equal("00010", PlayerPrefsX.GetStringArray("AllObjs")[3]);
    }

    [Fact]
    public void ObjectChangeControllerCyclesItsObjects()
    {
        DressUpScene s = FromMenu();
        GameObject[] objs = s.cycler.objs;
        Assert.Equal(new[] { true, false, false }, objs.Select(o => o.activeSelf));
        objs[1].GetComponent<SpriteRenderer>().material.SetVector("_HSVAAdjust", new Vector4(0.5f, 0f, 0f, 0f));
        // Each changeObject moves to the next object and loads its hue into the slider, so hue
        // reads 0.5 on objs[1]; two more calls wrap round to objs[0] and its hue 0.
        s.cycler.changeObject();
        Assert.Equal(new[] { false, true, false }, objs.Select(o => o.activeSelf));
        Assert.Equal(0.5f, s.colours.hue_slider.value);
        s.cycler.changeObject();
        s.cycler.changeObject();
        Assert.True(objs[0].activeSelf);
        Assert.Equal(0f, s.colours.hue_slider.value);
        objs[1].GetComponent<SpriteRenderer>().material.SetVector("_HSVAAdjust", new Vector4(0.9f, 0f, 0f, 0f));
        // From objs[0], three calls of changeObjectNew come back to objs[0] and a fourth reaches
        // objs[1], but the hue slider is expected to stay 0 despite that object's 0.9.
        s.cycler.changeObjectNew();
        s.cycler.changeObjectNew();
        s.cycler.changeObjectNew();
        Assert.True(objs[0].activeSelf);
        s.cycler.changeObjectNew();
        Assert.True(objs[1].activeSelf);
        Assert.Equal(0f, s.colours.hue_slider.value);
    }

    [Fact]
    public void GameCompletedShowsTheLevelCompleteScreenInSteps()
    {
        DressUpScene s = FromMenu();
        s.items.changeAllButtons(0);
        // The expected sequence: loop music stops and clip2 plays, the camera goes to size 5, the
        // character slides from -44.5 to 0 within 2 s, icon 5 appears by 3.5 s, the board and the
        // lc page appear by 4.1 s, and by 6.6 s the board hides and clip0 loops again.
        s.game.GameCompleted();
        Assert.False(LoopSoundManager.Instance.GetComponent<AudioSource>().isPlaying);
        Assert.Contains(SoundManager.Instance.AudioSources, a => a.isPlaying && a.clip.name == "clip2");
        Assert.Equal(5f, Camera.main.orthographicSize);
        Assert.False(s.game.game_btns.activeSelf || s.game.colorslider.activeSelf);
        Assert.True(s.game.levelcomplete_go.activeSelf && s.complete.nextbtn.activeSelf && s.complete.canvas_lc.activeSelf);
        Assert.Equal(-44.5f, s.game.char_obj.transform.localPosition.x);
        Engine.Run(2f);
        Assert.Equal(0f, s.game.char_obj.transform.localPosition.x);
        Assert.False(s.complete.other_gameIcons5.activeSelf);
        Engine.Run(1.5f);
        Assert.True(s.complete.other_gameIcons5.activeSelf);
        Engine.Run(0.6f);
        Assert.True(s.complete.cong_board.activeSelf);
        Assert.Equal(AdsPageType.lc, GirlGameConfigs.currentPageType);
        Engine.Run(2.5f);
        Assert.False(s.complete.cong_board.activeSelf);
        Assert.Equal("clip0", LoopSoundManager.Instance.GetComponent<AudioSource>().clip.name);
        Assert.True(LoopSoundManager.Instance.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void PhotoIsTakenSavedSharedAndNextOpensTheMenu()
    {
        DressUpScene s = FromMenu();
        s.game.GameCompleted();
        // Five seconds takes the level-complete sequence past its last step before the photo is
        // taken.
        Engine.Run(5f);
        string file = Path.Combine(Application.persistentDataPath, "t1.png");
        // Deleting first lets the existence checks below measure only this capture.
        File.Delete(file);
        s.complete.TakePhoto();
        Assert.Contains(SoundManager.Instance.AudioSources, a => a.isPlaying && a.clip.name == "clip4");
        Assert.False(s.complete.cong_board.activeSelf || s.complete.nextbtn.activeSelf || s.complete.camerabtn.activeSelf);
        Engine.Run(0.25f);
        // The file is not yet written at 0.25 s but is there by 0.35 s, together with the flash.
        Assert.False(File.Exists(file));
        Engine.Run(0.1f);
        Assert.True(s.photo.Flashimg.activeSelf);
        byte[] png = File.ReadAllBytes(file);
        // By the PNG format, width is stored big-endian in bytes 16 to 19 and height in bytes 20
        // to 23; the low two bytes of each give 712 and 720 here.
        Assert.Equal(712, png[18] << 8 | png[19]);
        Assert.Equal(720, png[22] << 8 | png[23]);
        Assert.True(s.photo.Quads_g.activeSelf);
        Assert.Equal(712, s.photo.photo_img.GetComponent<MeshRenderer>().material.mainTexture.width);
        Assert.DoesNotContain("Error: ReadPixels", Log);
        Assert.False(s.game.char_obj.activeSelf || s.complete.canvas_lc.activeSelf);

        // A share button built here with a collider and OnMouseClick; OnMouseDown is expected to
        // hand the saved file's path to Android.
        GameObject share = Scenes.Add<BoxCollider>("sharebtn").gameObject;
        share.AddComponent<OnMouseClick>();
        share.SendMessage("OnMouseDown");
        Assert.Contains("Android java.io.File.new(" + file + ")", Log);
        Assert.Contains("startActivity(android.content.Intent)", Log);

        // Next is expected to load the Menu within one step.
        s.complete.nextgo();
        Engine.Step();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }
}

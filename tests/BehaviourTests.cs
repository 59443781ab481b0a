using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BehaviourTests : GameTest
{
    /// <summary>A scene with a camera and one object of T, set up before its Awake.</summary>
    static T Make<T>(Action<T> setup = null) where T : Component
    {
        // made is assigned only when the scene builder runs; it is returned after LoadScene and
        // one Engine.Step, and would still be null if the builder had not run by then.
        T made = null;
        SceneManager.AddScene("Test", () =>
        {
            Scenes.Add<Camera>("Main Camera");
            made = Scenes.Add<T>(typeof(T).Name);
            setup?.Invoke(made);
        });
        SceneManager.LoadScene("Test");
        Engine.Step();
        return made;
    }

    static void Point(Vector3 world, bool held)
    {
        // ScreenToWorldPoint reads this back. Take the camera at x, y 0, orthographicSize 5 and a
        // 1280×720 screen. One unit is then 720 / 10 = 72 pixels, so pixel (856, 360) gives world
        // (3, 0).
        Input.mousePosition = DentistScene.ToScreen(world);
        // SetMouseButton only records the wanted state, which Input.NewFrame turns into held, down
        // and up, so each call here is followed by a step or run before asserting.
        Input.SetMouseButton(0, held);
    }

    [Fact]
    public void OnbtnDownPlaysTheButtonSoundAndPunches()
    {
        Boot();
        Engine.Step();
        var button = Scenes.Add<OnbtnDown>("Button");
        button.OnPointerDown(new PointerEventData());
        Assert.Contains(SoundManager.Instance.AudioSources, a => a.isPlaying && a.clip.name == "clip3");
        Assert.NotNull(button.GetComponent<iTween>());
        Engine.Run(0.3f);
        Assert.Equal(Vector3.one, button.transform.localScale);
        SceneManager.LoadScene("Game");
        Engine.Step();
        Scenes.Add<OnbtnDown>("Button").OnPointerDown(new PointerEventData());
        Assert.Contains(SoundManager.Instance.AudioSources, a => a.isPlaying && a.clip.name == "clip10");
        // No source at all may be playing, so besides this press staying silent, the 1.1 s run
        // must also have let the clip10 started above end.
        BribeviaMoreGames.mee.IsExitShowing = true;
        Engine.Run(1.1f);
        Scenes.Add<OnbtnDown>("Button").OnPointerDown(new PointerEventData());
        Assert.DoesNotContain(SoundManager.Instance.AudioSources, a => a.isPlaying);
    }

    [Fact]
    public void TweenLoopPulsesAndRestoresOnDisable()
    {
        var loop = Make<TweenLoop>(t => { t.gameObject.AddComponent<Image>(); t.needColor = true; });
        Engine.Run(1.5f);
        // At 1.5 s the pulse is expected at its peak, scale 1.1 and red 0.5, and at 3 s back at
        // scale 1.
        Assert.Equal(1.1f, loop.transform.localScale.x, 2);
        Assert.Equal(0.5f, loop.GetComponent<Image>().color.r, 1);
        Engine.Run(1.5f);
        Assert.Equal(1f, loop.transform.localScale.x, 2);
        // 0.7 s into the next pulse the values sit part-way, so the checks below show that
        // disabling restores them rather than landing on an end point.
        Engine.Run(0.7f);
        loop.gameObject.SetActive(false);
        Assert.Equal(Vector3.one, loop.transform.localScale);
        Assert.Equal(Color.white, loop.GetComponent<Image>().color);
    }

    [Fact]
    public void LevelsanimGrowsAndAClickResetsIt()
    {
        var anim = Make<levelsanim>(a => a.gameObject.AddComponent<BoxCollider>());
        Engine.Run(4f);
        Assert.Equal(1.3f, anim.transform.localScale.x, 3);
        Engine.Run(2f);
        // 1.15 is half-way back from the peak of 1.3 toward 1.
        Assert.Equal(1.15f, anim.transform.localScale.x, 2);
        anim.gameObject.SetActive(false);
        anim.gameObject.SetActive(true);
        Engine.Run(4f);
        Assert.InRange(anim.transform.localScale.x, 1f, 1.3f);
        Point(Vector3.zero, true);
        Engine.Step();
        Assert.Equal(Vector3.one, anim.transform.localScale);
        Engine.Run(1f);
        Assert.Equal(Vector3.one, anim.transform.localScale);
    }

    [Fact]
    public void LevelanimScalesAlongTheCurveAndWraps()
    {
        var anim = Make<levelanim>(a => a.acurve = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(1f, 2f)));
        Engine.Run(2f);
        // The keys run from 1 at time 0 to 2 at time 1, and 1.5 is half-way between them.
        Assert.Equal(1.5f, anim.transform.localScale.x, 2);
        Assert.Equal(0f, anim.transform.localScale.z);
        // After 4.1 s in all, x is back near the start, so the curve wraps rather than holding at
        // 2.
        Engine.Run(2.1f);
        Assert.InRange(anim.transform.localScale.x, 1f, 1.1f);
    }

    [Fact]
    public void HoverEffectSwapsTextures()
    {
        var hover = Make<HoverEffect>(h =>
        {
            h.gameObject.AddComponent<MeshRenderer>();
            h.NormalTexxture = new Texture2D(1, 1);
            h.HoverTexture = new Texture2D(2, 2);
        });
        Point(Vector3.zero, false);
        Engine.Step();
        Assert.Equal(hover.HoverTexture, hover.GetComponent<Renderer>().material.mainTexture);
        Point(new Vector3(3f, 0f, 0f), false);
        Engine.Step();
        Assert.Equal(hover.NormalTexxture, hover.GetComponent<Renderer>().material.mainTexture);
    }

    [Fact]
    public void LimitInCircleFollowsWithinTwoUnitsAndReturns()
    {
        var limit = Make<LimitInCircle>();
        Engine.Step();
        // The pointer is held 4 units right of the origin, and the object must stop at the
        // circle's edge 2 units out along that line, at (2, 0, 0).
        Point(new Vector3(4f, 0f, 0f), true);
        Engine.Run(1f);
        Assert.Equal(2f, limit.transform.position.magnitude, 3);
        Assert.Equal(2f, limit.transform.position.x, 3);
        Point(new Vector3(4f, 0f, 0f), false);
        Engine.Run(1f);
        Assert.Equal(0f, limit.transform.position.x, 3);
    }

    [Fact]
    public void LookAtMouseFollowsInsideItsBoundsAndReturns()
    {
        var look = Make<LookAtMouse>(l => { l.minX = l.minY = -1f; l.maxX = l.maxY = 1f; });
        Engine.Step();
        // x is clamped to maxX 1 while y 0.5 lies inside the bounds, so the exact expected
        // position is (1, 0.5, 0).
        Point(new Vector3(3f, 0.5f, 0f), true);
        Engine.Run(1.5f);
        Assert.Equal(new Vector3(1f, 0.5f, 0f), look.transform.position);
        Point(Vector3.zero, false);
        Engine.Run(1.5f);
        Assert.True(look.transform.position.magnitude < 0.01f);
    }

    [Fact]
    public void AdjustToScreenRemapsXAndScaleOnce()
    {
        // The expected values scale by 1440 / 1280 = 1.125: x 2 becomes 2.25 and the x scale
        // 1.125, while y stays 1.
        Screen.SetResolution(1440, 720, true);
        var moved = Make<adjustToScreen>(a => { a.transform.position = new Vector3(2f, 1f, 0f); a.ShouldScale = a.scalexy = true; });
        Engine.Step();
        Assert.Equal(new Vector3(2.25f, 1f, 0f), moved.transform.position);
        Assert.Equal(new Vector3(1.125f, 1f, 1f), moved.transform.localScale);
        // A further frame leaves x at 2.25, not 2.25 × 1.125 = 2.53125, so the remap is applied
        // once.
        Engine.Step();
        Assert.Equal(2.25f, moved.transform.position.x);
        var both = Make<adjustToScreen>(a => a.scalexy = true);
        Engine.Step();
        Assert.Equal(new Vector3(1.125f, 1.125f, 1f), both.transform.localScale);
    }

    [Fact]
    public void ChangepanelbgShowsItsObjectAtThirtySecondsForOne()
    {
        var panel = Make<changepanelbg>(p => { p.objectToActivate12 = Scenes.Obj("Panel"); p.objectToActivate12.SetActive(false); });
        // Checks at 29.9, 30.1 and 31.1 s sit 0.1 s either side of the switch at 30 s and of its
        // end a second later.
        Engine.Run(29.9f);
        Assert.False(panel.objectToActivate12.activeSelf);
        Engine.Run(0.2f);
        Assert.True(panel.objectToActivate12.activeSelf);
        Engine.Run(1f);
        Assert.False(panel.objectToActivate12.activeSelf);
    }

    [Fact]
    public void ChangebackgroundShowsExactlyOneOfFour()
    {
        var bg = Make<changebackground>(b => { b.Bg1 = Scenes.Obj("1"); b.Bg2 = Scenes.Obj("2"); b.Bg3 = Scenes.Obj("3"); b.bg4 = Scenes.Obj("4"); });
        // Twenty rounds cover several random picks; each must leave exactly one background on, the
        // one at RandomNumber in Bg1, Bg2, Bg3, bg4 order.
        for (int i = 0; i < 20; i++)
        {
            bg.changebgnow();
            Assert.Single(new[] { bg.Bg1, bg.Bg2, bg.Bg3, bg.bg4 }, b => b.activeSelf);
            Assert.True(new[] { bg.Bg1, bg.Bg2, bg.Bg3, bg.bg4 }[bg.RandomNumber].activeSelf);
        }
    }

    [Fact]
    public void DontDestroyKeepsObjectsAcrossALoad()
    {
        var kept = Make<DontDestroy>();
        var keptToo = Scenes.Add<DontDestroyOnLoad>("Kept");
        var gone = Scenes.Obj("Gone");
        // This second Make loads a fresh Test scene; both kept components must survive it, and
        // Gone must be destroyed.
        Make<Camera>();
        Assert.True(kept != null && keptToo != null);
        Assert.True(gone == null);
    }

    [Fact]
    public void DestryPoolObjReturnsToThePoolAfterItsDelay()
    {
        var pool = Make<PoolingSystem>(p =>
        {
            GameObject prefabs = Scenes.Obj("Prefabs");
            prefabs.SetActive(false);
            p.PooledPrefabs = new[] { Scenes.Add<DestryPoolObj>("Spark", prefabs).gameObject };
        });
        GameObject spark = pool.InstantiateAPS("Spark", new Vector3(1f, 2f, 0f), Quaternion.identity);
        Engine.Run(0.9f);
        Assert.True(spark.activeSelf);
        Engine.Run(0.2f);
        Assert.False(spark.activeSelf);
        Assert.Same(spark, pool.InstantiateAPS("Spark", Vector3.zero, Quaternion.identity));
        Assert.True(spark.activeSelf);
        Assert.Null(pool.InstantiateAPS("Smoke", Vector3.zero, Quaternion.identity));
    }

    [Fact]
    public void IngameControllerShowsTheCanvas()
    {
        var controller = Make<IngameController>(c => { c.ingameCanvas = Scenes.Obj("Canvas"); c.ingameCanvas.SetActive(false); });
        Assert.True(controller.ingameCanvas.activeSelf);
    }

    [Fact]
    public void PopUpsAndFooterSetsWhereThePanelShows()
    {
        Make<PopUpsAndFooter>(p => { p.showInLC = p.showInPreLF = true; });
        Assert.True(NewUI.showInLC && NewUI.showInPreLF);
        Assert.False(NewUI.showInMenu || NewUI.showInIngame || NewUI.showInLF || NewUI.showInLevelSelectionOrUpgrade);
    }

    [Fact]
    public void InGameCharIsScaredWhileAToolIsHeld()
    {
        Animator anim = null;
        var patient = Make<InGameChar>(c => anim = Scenes.Add<Animator>("Anim", c.gameObject));
        var box = Scenes.Add<DetailBox>("DetailBox");
        box.img = Scenes.Add<Image>("Card", box.gameObject);
        box.textures = new[] { new Sprite { name = "spray" } };
        Scenes.Add<InGameSounds>("Sounds");
        var player = Scenes.Add<RPlayer>("Player");
        player.SOUNDSOURCE = player.gameObject.AddComponent<AudioSource>();
        player.clips = new AudioClip[12];
        var tool = Scenes.Add<ToolBase>("Tool");
        tool.gameObject.AddComponent<BoxCollider>();
        tool.transform.position = new Vector3(3f, 0f, 0f);
        Engine.Step();
        // Holding on the tool's box at x = 3 sets CharState to 1 and shows the spray card;
        // releasing sets 0 and hides the card.
        Point(tool.transform.position, true);
        Engine.Step();
        Assert.Equal(1, anim.GetInteger("CharState"));
        Assert.Equal("spray", box.img.sprite.name);
        Point(tool.transform.position, false);
        Engine.Step();
        Assert.Equal(0, anim.GetInteger("CharState"));
        Assert.False(box.img.gameObject.activeSelf);
        patient.gameObject.SetActive(false);
        Point(tool.transform.position, true);
        Engine.Step();
        Assert.Equal(0, anim.GetInteger("CharState"));
    }
}

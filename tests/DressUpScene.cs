/*
 * Assembles the dress-up Game scene in code for the tests and exposes the parts they check. Open
 * registers Build as the builder of the scene named Game, loads it and runs one frame. Build
 * creates the objects and wires them into the game's components, keeping references in public
 * fields. Counts drives both the character parts and the item data, so each part has as many
 * SpriteRenderer children as its category has sprites. Buttons, Pick and Worn read the scene back:
 * Pick needs a step after changeAllButtons before the buttons exist, and Worn reports an item only
 * when exactly one child of a part is active.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Scenes;

/// <summary>The Game scene (dress-up) as its file would hold it, opened from the Menu.</summary>
public class DressUpScene
{
    /// <summary>Items per category, as the lock strings have them; category 3 has colours.</summary>
    public static readonly int[] Counts = { 10, 4, 2, 5, 10, 10, 10, 10 };
    /// <summary>
    /// These are filled by Build, so they stay null until Open has loaded the scene.
    /// </summary>
    public GameController game;
    public Changesubbuttons items;
    public ColorChanger colours;
    public LevelComplete complete;
    public capture photo;
    public ObjectChangeController cycler;
    public changebackground backgrounds;

    /// <summary>
    /// The single Engine.Step gives the loaded components their first frame before callers look at
    /// them.
    /// </summary>
    public static DressUpScene Open()
    {
        var s = new DressUpScene();
        SceneManager.AddScene("Game", s.Build);
        SceneManager.LoadScene("Game");
        Engine.Step();
        return s;
    }

    /// <summary>
    /// Adds an Image and hands back the GameObject, since the game's fields hold plain objects.
    /// </summary>
    static GameObject Shown(string name, GameObject parent = null)
    {
        return Add<Image>(name, parent).gameObject;
    }

    void Build()
    {
        Add<Camera>("Main Camera");
        GameObject prefabs = Obj("Prefabs");
        // Inactive, so the SubButton template placed under it is not itself active in the scene.
        prefabs.SetActive(false);
        backgrounds = Add<changebackground>("Backgrounds");
        backgrounds.Bg1 = Obj("Bg1");
        backgrounds.Bg2 = Obj("Bg2");
        backgrounds.Bg3 = Obj("Bg3");
        backgrounds.bg4 = Obj("Bg4");
        // Each object gets its own Animator and points its anim component at itself; the tests
        // read the Animator's lastTrigger.
        GameObject lashes = Add<EyelashAnim>("EyelashAnim").gameObject, lipstick = Add<LipstickAnim>("LipstickAnim").gameObject;
        lashes.AddComponent<Animator>();
        lipstick.AddComponent<Animator>();
        lashes.GetComponent<EyelashAnim>().anim_eyelashes = lashes;
        lipstick.GetComponent<LipstickAnim>().anim_lipstick = lipstick;
        colours = Add<ColorChanger>("ColorSlider");
        colours.hue_slider = Add<Slider>("Hue", colours.gameObject);
        colours.saturation_slider = Add<Slider>("Saturation", colours.gameObject);
        colours.bright_slider = Add<Slider>("Bright", colours.gameObject);
        colours.alpha_slider = Add<Slider>("Alpha", colours.gameObject);
        // One camera size per category, in category order: the tests expect 3 for category 0 and
        // 2.5 for category 1.
        Add<Presentationtweens>("Presentation").camSizes = new[] { 3f, 2.5f, 2f, 4f, 4.5f, 4.5f, 5f, 2f };

        GameObject character = Obj("Character");
        items = Add<Changesubbuttons>("Items");
        items.sub_group = Obj("SubGroup");
        items.btn_group = Obj("Buttons", items.sub_group);
        // Scroll is the first child of the button group, which is why Buttons starts at index 1.
        Obj("Scroll", items.btn_group);
        items.subbtn = Add<Image>("SubButton", prefabs).gameObject;
        items.subbtn.AddComponent<Button>();
        items.subbtn.AddComponent<SubbtnsClick>();
        // The Lock image is child 0 of each button; the tests read its active state and its
        // sprite, videolock or lock.
        Add<Image>("Lock", items.subbtn);
        items.videolockimg = new Sprite { name = "videolock" };
        items.lockimg = new Sprite { name = "lock" };
        // One Part per category under Character, each holding Counts[c] renderers whose child
        // index is the item index, which Worn relies on; part c sits at y = c - 4, so part 0 is at
        // -4 and part 7 at 3.
        items.char_aces = Counts.Select((n, c) =>
        {
            GameObject part = Obj("Part" + c, character);
            for (int i = 0; i < n; i++) Add<SpriteRenderer>("Item" + i, part).transform.position = new Vector3(0, c - 4f, 0);
            return part;
        }).ToArray();
        // Sprites are named "category-item", so item 5 of category 0 is "0-5", the name the tests
        // find on a button; colorbox is set for category 3 only.
        items.myDat = Counts.Select((n, c) => new Changesubbuttons.ItemsData
        {
            thisObj = Enumerable.Range(0, n).Select(i => new Sprite { name = c + "-" + i }).ToArray(),
            colorbox = c == 3
        }).ToArray();

        complete = Add<LevelComplete>("LevelComplete");
        GameObject lcCanvas = Obj("CanvasLC");
        complete.canvas_lc = lcCanvas;
        complete.partical_camera = Add<Camera>("ParticleCamera", lcCanvas);
        complete.cong_board = Shown("CongBoard", lcCanvas);
        complete.nextbtn = Shown("Next", lcCanvas);
        complete.camerabtn = Shown("CameraBtn", lcCanvas);
        complete.falling_stars = Obj("Stars", lcCanvas);
        complete.image2 = Shown("Image2", lcCanvas);
        GameObject[] icons = Enumerable.Range(1, 5).Select(i => Obj("Icon" + i, lcCanvas)).ToArray();
        complete.other_gameIcons1 = icons[0];
        complete.other_gameIcons2 = icons[1];
        complete.other_gameIcons3 = icons[2];
        complete.other_gameIcons4 = icons[3];
        complete.other_gameIcons5 = icons[4];
        // The level-complete canvas and its particle camera start hidden; the tests expect
        // GameCompleted to show the canvas.
        lcCanvas.SetActive(false);
        complete.partical_camera.gameObject.SetActive(false);

        photo = Add<capture>("Capture");
        photo.Flashimg = Shown("Flash");
        photo.blackbg = Shown("BlackBg");
        photo.Quads_g = Obj("Quads");
        photo.photo_img = Add<MeshRenderer>("Photo", photo.Quads_g).gameObject;

        // The game shares sub_group with items, and its colorslider is the ColorChanger's own
        // object, so showing the slider activates it.
        game = Add<GameController>("GameController");
        game.colorslider = colours.gameObject;
        game.eff1 = Shown("Effect");
        game.donebtn = Shown("Done");
        game.mainbtns_group = Obj("MainButtons");
        game.sub_group = items.sub_group;
        game.levelcomplete_go = Obj("LevelCompleteGroup");
        game.char_obj = character;
        game.game_btns = Obj("GameButtons");
        game.blackimg = Shown("Black");
        game.anim_eyelashes = lashes;
        game.anim_lipstick = lipstick;

        // Three renderers under the cycler; the tests expect only the first to be active after
        // start.
        cycler = Add<ObjectChangeController>("Cycler");
        cycler.objs = Enumerable.Range(0, 3).Select(i => Add<SpriteRenderer>("Obj" + i, cycler.gameObject).gameObject).ToArray();
    }

    /// <summary>The item buttons now shown (the first child of the group is not one).</summary>
    public GameObject[] Buttons()
    {
        // Scroll is always child 0, so with 10 buttons childCount is 11 and this yields children 1
        // through 10.
        return Enumerable.Range(1, items.btn_group.transform.childCount - 1).Select(i => items.btn_group.transform.GetChild(i).gameObject).ToArray();
    }

    /// <summary>Clicks a category and then one of its items.</summary>
    public void Pick(int category, int item)
    {
        items.changeAllButtons(category);
        // The step lets changeAllButtons' buttons appear before one is clicked; item counts from
        // the first real button.
        Engine.Step();
        Buttons()[item].GetComponent<Button>().onClick.Invoke();
    }

    /// <summary>The item shown on a character part, or -1.</summary>
    public int Worn(int category)
    {
        Transform part = items.char_aces[category].transform;
        int[] shown = Enumerable.Range(0, part.childCount).Where(i => part.GetChild(i).gameObject.activeSelf).ToArray();
        // Returns -1 when no child or more than one child is active.
        return shown.Length == 1 ? shown[0] : -1;
    }
}

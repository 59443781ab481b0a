/*
 * Builds the InGame scene in code for one level and offers mouse helpers for the tests. Open
 * registers InGame with Build as its loader and registers an empty Menu, then loads InGame and
 * steps once, so Build runs inside that load and fills the public fields. Build sets up pooled
 * effects, sound sources, the level's light stand, water and microscope view, two characters,
 * twelve tools and one DeseaseType per requested problem. Drag, Hold, Tap and Release turn world
 * points into pixels through ToScreen and press the mouse; Tile, Ticked and Effects read results
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Scenes;
using Kind = DeseaseType.ThisType;

/// <summary>The InGame scene as its file would hold it: one level, the tools, the problems.</summary>
public class DentistScene
{
    /// <summary>
    /// Indexes into tools. Each one is also the detailIndex the tool is built with and the value
    /// used for it in level data.
    /// </summary>
    public const int spray = 0, drill = 1, ice = 2, tissues = 3, laser = 4, remover = 5, remover2 = 6, paste = 7,
        injection = 8, filler = 9, collector = 10, toothRemover = 11;
    public GameObject[] tools;
    /// <summary>
    /// microTool, innerView and cloneTool lie outside the tools array and are not passed to
    /// ToolsManager.
    /// </summary>
    public GameObject microTool, innerView, cloneTool;
    /// <summary>
    /// Problems are kept in the order given to Open, so tests can index them by position; once an
    /// entry's object is destroyed it compares equal to null.
    /// </summary>
    public readonly List<DeseaseType> problems = new List<DeseaseType>();
    public LevelsManager manager;
    public MyLevel level;
    public IngameTarget target;
    public RPlayer player;
    public TeethController teeth;
    public MicroScope microscope;

    /// <summary>
    /// Every collider object also gets a SpriteRenderer. flat picks BoxCollider2D instead of a 3D
    /// BoxCollider, and trigger sets isTrigger on whichever is added.
    /// </summary>
    static GameObject Collider(string name, GameObject parent, bool trigger, bool flat = false)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<SpriteRenderer>();
        if (flat) go.AddComponent<BoxCollider2D>().isTrigger = trigger;
        else go.AddComponent<BoxCollider>().isTrigger = trigger;
        return go;
    }

    /// <summary>
    /// Tools are built at the root and inactive, one unit apart from x = -6 on y = -4. With tip
    /// set, the script goes onto a trigger child named Tip, placed 0.1 forward on z; otherwise it
    /// goes on the tool itself. drag must be a DragObjectBase type.
    /// </summary>
    GameObject Tool(string name, int index, Type drag, Type script = null, bool tip = false, bool flat = false)
    {
        GameObject tool = Collider(name, null, true);
        tool.transform.position = new Vector3(-6f + index, -4f, 0f);
        var drag0 = (DragObjectBase)tool.AddComponent(drag);
        drag0.detailIndex = index;
        Obj("Body", tool);
        drag0.LockObj = Obj("Lock", tool);
        if (script != null) (tip ? Collider("Tip", tool, true, flat) : tool).AddComponent(script);
        if (tip) tool.transform.Find("Tip").localPosition = new Vector3(0, 0, 0.1f);
        tool.SetActive(false);
        return tool;
    }

    /// <summary>
    /// The two hands are tilted to 30 and 330 degrees on z; the remover test expects them back at
    /// exactly these angles after a release.
    /// </summary>
    static GameObject[] Hands(GameObject parent)
    {
        GameObject[] hands = { Obj("HandL", parent), Obj("HandR", parent) };
        hands[0].transform.eulerAngles = new Vector3(0, 0, 30);
        hands[1].transform.eulerAngles = new Vector3(0, 0, 330);
        return hands;
    }

    /// <summary>Builds the scene for one level; the problems stand in a row at y = 1.</summary>
    public static DentistScene Open(LevelsManager.LevelData data, params (Kind kind, int strength)[] problems)
    {
        var s = new DentistScene();
        // Level 0 matches the single LevelData that Build puts into levelsDat.
        LevelsManager.currentLevel = 0;
        // Nothing exists until this load runs Build. Menu is registered empty so that scene
        // changes back to it succeed.
        SceneManager.AddScene("InGame", () => s.Build(data, problems));
        SceneManager.AddScene("Menu", () => { });
        SceneManager.LoadScene("InGame");
        Engine.Step();
        return s;
    }

    void Build(LevelsManager.LevelData data, (Kind kind, int strength)[] list)
    {
        Add<Camera>("Main Camera");
        GameObject prefabs = Obj("Prefabs");
        // Prefabs is inactive, so the pooled templates, the tile and the clone sources under it
        // stay hidden until copied.
        prefabs.SetActive(false);
        var pool = Add<PoolingSystem>("Pool");
        pool.PooledPrefabs = new[] { "BlinkAnim", "bubbles", "microObjBlast" }.Select(n => Obj(n, prefabs)).ToArray();
        foreach (GameObject p in pool.PooledPrefabs) p.AddComponent<DestryPoolObj>().timeDelay = 3f;
        Add<EffectsController>("Effects");
        player = Add<RPlayer>("RPlayer");
        player.SOUNDSOURCE = Add<AudioSource>("Source", player.gameObject);
        player.SOURCE3 = Add<AudioSource>("Source3", player.gameObject);
        // There are twelve clips, clip0 to clip11, and five voices; tests tell which sound played
        // from the clip name left on each source.
        player.clips = Enumerable.Range(0, 12).Select(i => AudioClip.Create("clip" + i, 441, 1, 44100, false)).ToArray();
        player.source3Clips = Enumerable.Range(0, 5).Select(i => AudioClip.Create("voice" + i, 441, 1, 44100, false)).ToArray();
        Add<InGameSounds>("Sounds");
        var box = Add<DetailBox>("DetailBox");
        box.img = Add<Image>("Card", box.gameObject);
        // Cards are named card0 to card14, so the sprite picked for a dragged tool can be read by
        // name.
        box.textures = Enumerable.Range(0, 15).Select(i => new Sprite { name = "card" + i }).ToArray();

        var levelObj = Obj("Level1");
        level = levelObj.AddComponent<MyLevel>();
        GameObject stands = Obj("Stands", levelObj);
        level.light = Obj("light", stands);
        level.stand = Collider("light_stand", stands, false);
        level.stand.transform.position = new Vector3(6f, 3f, 0f);
        level.waterObj = Add<MeshRenderer>("Water", levelObj).gameObject;
        level.microScopeObj = Obj("MicroView", levelObj);
        level.microScopeObj.SetActive(false);

        var chars = Obj("Chars");
        // Both characters are built, and the level start is expected to leave only one of them.
        foreach (string n in new[] { "Max", "Molly" }) Add<Animator>("Anim", Add<InGameChar>(n, chars).gameObject);
        manager = Add<LevelsManager>("LevelsManager");
        manager.levelsDat = new[] { data };
        manager.levels = new[] { levelObj };
        manager.charsObject = chars;
        manager.blackPatch = Obj("BlackPatch");
        manager.ingameCanvas = Obj("Canvas");
        manager.lightIndication = Obj("LightIndication");
        manager.lightLock = Obj("LightLock");

        target = Add<IngameTarget>("TargetPanel", manager.ingameCanvas);
        // The target panel copies this template as Tile<n> children, which Tile and Ticked look
        // up.
        target.myTile = Add<Image>("Tile", prefabs).gameObject;
        Add<Text>("Count", target.myTile);
        Add<RawImage>("Tick", target.myTile);
        target.imgs = Enumerable.Range(0, 12).Select(i => new Sprite()).ToArray();
        target.LcSummaryTexts = new Text[0];

        teeth = Add<TeethController>("Teeth");
        // Six tooth sprites are added; teethToHide indexes these children.
        for (int i = 0; i < 6; i++) Add<SpriteRenderer>("Tooth" + i, teeth.gameObject);

        var manager2 = Add<ToolsManager>("ToolsManager");
        tools = new[]
        {
            Tool("Spray", 0, typeof(ToolBase), typeof(global::Spray)),
            Tool("Drill", 1, typeof(ToolBase), typeof(global::Drill)),
            Tool("IceCube", 2, typeof(global::IceCube)),
            Tool("Tissues", 3, typeof(global::Tissues)),
            Tool("Laser", 4, typeof(ToolBase), typeof(global::Laser)),
            Tool("Remover", 5, typeof(ToolBase), typeof(global::Remover), true),
            Tool("Remover2", 6, typeof(ToolBase), typeof(global::Remover2)),
            Tool("PasteTube", 7, typeof(ToolBase), typeof(PasteTube)),
            Tool("Injection", 8, typeof(ToolBase), typeof(global::Injection), true),
            Tool("WaterFiller", 9, typeof(ToolBase), typeof(WaterFiller)),
            Tool("WaterCollector", 10, typeof(ToolBase), typeof(WaterCollector)),
            Tool("ToothRemover", 11, typeof(ToolBase), typeof(global::ToothRemover), true, true),
        };
        // Remover and ToothRemover keep their scripts on the Tip child, so their hands are set
        // there.
        tools[remover].transform.Find("Tip").GetComponent<Remover>().hands = Hands(tools[remover]);
        tools[toothRemover].transform.Find("Tip").GetComponent<ToothRemover>().hands = Hands(tools[toothRemover]);
        tools[paste].GetComponent<PasteTube>().cloneRef = Collider("Paste", prefabs, false);
        tools[injection].AddComponent<Animator>();
        var syringe = tools[injection].transform.Find("Tip").GetComponent<Injection>();
        syringe.myDragBase = tools[injection].GetComponent<DragObjectBase>();
        syringe.helpAnim = Obj("Help", tools[injection]);
        manager2.allTools = tools;

        // Napkins sits at x = -6 + 12 = 6 and clones Napkin instead of moving itself.
        cloneTool = Tool("Napkins", 12, typeof(global::Tissues));
        var napkins = cloneTool.GetComponent<DragObjectBase>();
        napkins.ShouldClone = napkins.ImCloneMovable = true;
        napkins.cloneObject = Tool("Napkin", 13, typeof(global::Tissues));
        // Napkin is active itself but sits under the inactive Prefabs, so copies come out active
        // while the template stays hidden.
        napkins.cloneObject.transform.parent = prefabs.transform;
        napkins.cloneObject.SetActive(true);
        cloneTool.SetActive(true);

        // MicroTool reuses index 13 with Napkin, so it also sits at x = 7.
        microTool = Tool("MicroTool", 13, typeof(ToolBase), typeof(MicroTool));
        microTool.SetActive(true);
        innerView = Collider("InnerView", levelObj, false);
        innerView.transform.position = new Vector3(0f, 3f, 0f);
        // The microscope is bounded to -2..2 on both axes; the micro test drags it toward x 5 and
        // expects x 2.
        microscope = Collider("MicroScope", level.microScopeObj, true).AddComponent<MicroScope>();
        microscope.minX = microscope.minY = -2f;
        microscope.maxX = microscope.maxY = 2f;

        var win = Add<WinConditions>("WinConditions", levelObj);
        for (int i = 0; i < list.Length; i++)
        {
            bool tooth = list[i].kind == Kind.brokenTooth;
            // brokenTooth entries are named Teeth<i>, tagged Teeth and given a 2D collider; every
            // other kind takes its kind name and a 3D collider.
            GameObject p = Collider(tooth ? "Teeth" + i : list[i].kind.ToString(), win.gameObject, false, tooth);
            if (tooth) p.tag = "Teeth";
            // Problems stand two units apart from x = -2, so three problems sit at -2, 0 and 2.
            p.transform.position = new Vector3(2f * i - 2f, 1f, 0f);
            DeseaseType d = p.AddComponent<DeseaseType>();
            d.myType = list[i].kind;
            d.myStrength = list[i].strength;
            problems.Add(d);
        }
    }

    /// <summary>
    /// Orthographic mapping: one pixel spans 2·size/height world units, and the camera position
    /// maps to the screen centre. With size 5 and height 1000, one unit is 0.01, so a point 1 to
    /// the right of the camera lands 100 px right of centre. World z is dropped.
    /// </summary>
    public static Vector3 ToScreen(Vector3 world)
    {
        Camera cam = Camera.main;
        float unit = 2f * cam.orthographicSize / UnityEngine.Screen.height;
        return new Vector3((world.x - cam.transform.position.x) / unit + UnityEngine.Screen.width / 2f,
            (world.y - cam.transform.position.y) / unit + UnityEngine.Screen.height / 2f, 0f);
    }

    /// <summary>Presses on the object and holds it over the place (the tool rides 0.5 above the finger).</summary>
    public static void Drag(GameObject tool, Vector3 to, float seconds = 0.5f)
    {
        Input.mousePosition = ToScreen(tool.transform.position);
        Input.SetMouseButton(0, true);
        // Two frames at 60 fps keep the press on the tool before the pointer jumps to the target.
        Engine.Run(2f / 60f);
        Input.mousePosition = ToScreen(to - new Vector3(0f, 0.5f, 0f));
        Engine.Run(seconds);
    }

    /// <summary>Keeps the button held and moves the pointer so the tool hangs over the place.</summary>
    public static void Hold(Vector3 to, float seconds)
    {
        Input.mousePosition = ToScreen(to - new Vector3(0f, 0.5f, 0f));
        Engine.Run(seconds);
    }

    public static void Release()
    {
        Input.SetMouseButton(0, false);
        // One step lets the game see the button go up.
        Engine.Step();
    }

    public static void Tap(Vector3 world)
    {
        Input.mousePosition = ToScreen(world);
        Input.SetMouseButton(0, true);
        Engine.Step();
        Release();
    }

    public string Tile(int index)
    {
        return target.transform.Find("Tile" + index).GetComponentInChildren<Text>().text;
    }

    public bool Ticked(int index)
    {
        // The tick counts as shown only at full scale.
        return target.transform.Find("Tile" + index).GetComponentInChildren<RawImage>().transform.localScale == Vector3.one;
    }

    /// <summary>The shown copies of a pooled effect.</summary>
    public static List<GameObject> Effects(string name)
    {
        // Only active clones match, so pooled copies that are inactive are skipped.
        return Engine.objects.Where(o => o.name == name + "(Clone)" && o.activeInHierarchy).ToList();
    }
}

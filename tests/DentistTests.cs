/*
 * Each test builds a level with DentistScene, drives a tool with the mouse helpers, and checks
 * results through the public fields: tool states, problem strengths, target tiles, pooled effects
 * and clip names. WithTool opens a level with one tool and unlocks it, and AssertRemoved gathers
 * the checks for a finished problem. The seconds passed to Drag, Hold and Engine.Run are the
 * windows in which a tool must or must not act, so changing a tool's speed can flip these
 * outcomes.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static DentistScene;
using Kind = DeseaseType.ThisType;

public class DentistTests : GameTest
{
    static LevelsManager.LevelData Level(int[] tools, bool light = false, bool micro = false, params int[] hide)
    {
        // hide lists indexes of tooth children to switch off at start.
        return new LevelsManager.LevelData { hasLight = light, isMicroLevel = micro, tools = tools, teethToHide = hide };
    }

    /// <summary>Loads a level with one tool (unlocked as the game would) and its problems.</summary>
    static DentistScene WithTool(int tool, params (Kind, int)[] problems)
    {
        DentistScene s = Open(Level(new[] { tool }), problems);
        ToolsManager.instance.UnlockTool(tool);
        // Open has already stepped once; this extra step lets the unlock take effect.
        Engine.Step();
        return s;
    }

    static Vector3 At(DeseaseType problem) { return problem.transform.position; }

    /// <summary>A removal: gone, its tile at 0 with the tick, the blink, and the patient sound when one or none is left.</summary>
    static void AssertRemoved(DentistScene s, int tile, Vector3 where)
    {
        // A problem that is no longer under WinConditions counts as gone even while it still
        // exists; waterInside is skipped. The blink must lie within 0.01 of the spot, and any of
        // voice1 to voice4 is accepted.
        Assert.DoesNotContain(s.problems, p => p != null && p.myType != Kind.waterInside && p.transform.parent == WinConditions.instance.transform);
        Assert.Equal("0", s.Tile(tile));
        Assert.True(s.Ticked(tile));
        Assert.Contains(Effects("BlinkAnim"), b => (b.transform.position - where).magnitude < 0.01f);
        Assert.Matches("voice[1-4]", s.player.SOURCE3.clip.name);
    }

    [Fact]
    public void LevelStartsWithItsPatientToolsTeethAndTargets()
    {
        DentistScene s = Open(Level(new[] { 0, 2, 3 }, false, false, 1, 4), (Kind.fungus1, 50), (Kind.fungus1, 50), (Kind.mouthWater, 50));
        Engine.Step();
        Assert.Single(s.manager.charsObject.GetComponentsInChildren<InGameChar>());
        Assert.Equal(new[] { true, false, true, true }, s.tools.Take(4).Select(t => t.activeSelf));
        // Active tools are laid out again 1.2 apart from x = -6, which gives -6, -4.8 and -3.6
        // rather than the build spacing of 1.
        Assert.Equal(new[] { -6f, -4.8f, -3.6f }, new[] { 0, 2, 3 }.Select(i => (float)System.Math.Round(s.tools[i].transform.position.x, 3)));
        Assert.Equal(new[] { 1, 0, 1, 1 }, s.tools.Take(4).Select(t => t.GetComponent<DragObjectBase>().isLock));
        Assert.False(s.teeth.transform.GetChild(1).gameObject.activeSelf);
        Assert.False(s.teeth.transform.GetChild(4).gameObject.activeSelf);
        Assert.True(s.teeth.transform.GetChild(2).gameObject.activeSelf);
        // The two fungus1 problems share tile 0 with a count of 2 and mouthWater has tile 4 with
        // 1, so the panel has two tiles.
        Assert.Equal("2", s.Tile(0));
        Assert.Equal("1", s.Tile(4));
        Assert.Equal(2, s.target.transform.childCount);
        // The panel starts at x 150 and has slid to -25 by 7.6 s.
        Assert.Equal(150f, s.target.transform.localPosition.x);
        Engine.Run(7.6f);
        Assert.Equal(-25f, s.target.transform.localPosition.x, 3);

        // UnlockTool sets isLock to 1 at once, and the value carries over into a freshly opened
        // level.
        ToolsManager.instance.UnlockTool(1);
        Assert.Equal(1, s.tools[1].GetComponent<DragObjectBase>().isLock);
        s = Open(Level(new[] { 1 }), (Kind.toothHoles, 50));
        Assert.Equal(1, s.tools[1].GetComponent<DragObjectBase>().isLock);
    }

    [Fact]
    public void LightSwitchTurnsTheLightOnAndOffOnceUnlocked()
    {
        DentistScene s = Open(Level(new[] { 0 }, true), (Kind.fungus1, 50));
        Engine.Step();
        Vector3 stand = s.level.stand.transform.position;
        Assert.True(s.manager.blackPatch.activeSelf);
        Assert.True(s.manager.lightLock.activeSelf);
        // While the lock shows, tapping the stand leaves the light off.
        Tap(stand);
        Assert.False(s.level.light.activeSelf);
        s.level.SendMessage("UnlockLight");
        Assert.False(s.manager.lightLock.activeSelf);
        Tap(stand);
        Assert.True(s.level.light.activeSelf);
        Assert.False(s.manager.blackPatch.activeSelf);
        Assert.Equal(Color.white, s.level.stand.GetComponent<SpriteRenderer>().color);
        Assert.Equal("clip1", s.player.SOUNDSOURCE.clip.name);
        Engine.Run(1f);
        // With the light on, the panel slides in within one second; switching the light off sends
        // it back to 150 at once.
        Assert.Equal(-25f, s.target.transform.localPosition.x, 3);
        Tap(stand);
        Assert.False(s.level.light.activeSelf);
        Assert.True(s.manager.blackPatch.activeSelf);
        Assert.Equal(Color.grey, s.level.stand.GetComponent<SpriteRenderer>().color);
        Assert.Equal(150f, s.target.transform.localPosition.x);
    }

    [Fact]
    public void DraggedToolFollowsThePointerAndGoesHome()
    {
        DentistScene s = Open(Level(new[] { 0, 1 }), (Kind.fungus1, 50));
        Engine.Step();
        GameObject spray = s.tools[0], drill = s.tools[1];
        Vector3 home = spray.transform.position;
        Drag(spray, new Vector3(0f, -2f, 0f));
        Assert.True(DetailBox.instace.img.gameObject.activeSelf);
        Assert.Equal("card0", DetailBox.instace.img.sprite.name);
        Assert.Equal(1, s.manager.charsObject.GetComponentInChildren<Animator>().GetInteger("CharState"));
        Assert.Equal("clip6", s.player.SOUNDSOURCE.clip.name);
        // A held tool sits at z -9.2.
        Assert.True((spray.transform.position - new Vector3(0f, -2f, -9.2f)).magnitude < 0.05f);
        Release();
        // Two seconds after release are enough for the spray to return home, hide the card and
        // reset CharState to 0.
        Engine.Run(2f);
        Assert.False(DetailBox.instace.img.gameObject.activeSelf);
        Assert.Equal(0, s.manager.charsObject.GetComponentInChildren<Animator>().GetInteger("CharState"));
        Assert.True((spray.transform.position - home).magnitude < 0.01f);

        Vector3 drillHome = drill.transform.position;
        // The drill is not unlocked here, so it neither moves nor shows a card.
        Drag(drill, Vector3.zero);
        Assert.False(DetailBox.instace.img.gameObject.activeSelf);
        Assert.Equal(drillHome, drill.transform.position);
        Release();

        Vector3 napkinsHome = s.cloneTool.transform.position;
        // The napkin tool stays in place while a Napkin copy follows the pointer. After release
        // the copy passes x 3 within 0.8 s and is destroyed by 1.1 s.
        Drag(s.cloneTool, new Vector3(2f, -1f, 0f));
        GameObject napkin = Engine.objects.Single(o => o.name == "Napkin(Clone)");
        Assert.Equal(napkinsHome, s.cloneTool.transform.position);
        Assert.True((napkin.transform.position - new Vector3(2f, -1f, -9.2f)).magnitude < 0.05f);
        Release();
        Engine.Run(0.8f);
        Assert.True(napkin.transform.position.x > 3f);
        Engine.Run(0.3f);
        Assert.True(napkin == null);
    }

    [Fact]
    public void SprayTreatsFungus1WithBubbles()
    {
        DentistScene s = WithTool(spray, (Kind.fungus1, 20));
        Vector3 at = At(s.problems[0]);
        Drag(s.tools[spray], at, 0.3f);
        Assert.Contains(Effects("bubbles"), b => b.transform.position == at);
        AssertRemoved(s, 0, at);
    }

    [Fact]
    public void DrillShakesWhileToothHolesHaveStrength()
    {
        DentistScene s = WithTool(drill, (Kind.toothHoles, 40));
        Vector3 at = At(s.problems[0]);
        GameObject bit = s.tools[drill].transform.GetChild(0).gameObject;
        // The bit shakes through an iTween while it works. By 0.7 s strength 40 is cleared, the
        // tween is gone and the bit's scale is back to one.
        Drag(s.tools[drill], at, 0.2f);
        Assert.NotNull(bit.GetComponent<iTween>());
        Assert.Equal("clip3", s.player.SOUNDSOURCE.clip.name);
        Engine.Run(0.5f);
        AssertRemoved(s, 5, at);
        Assert.Null(bit.GetComponent<iTween>());
        Assert.Equal(Vector3.one, bit.transform.localScale);
    }

    [Fact]
    public void IceCubeTreatsSideInfectionAfterItsFirstRelease()
    {
        DentistScene s = WithTool(ice, (Kind.sideInfection, 20));
        Vector3 at = At(s.problems[0]);
        // The first hold does not lower strength; only after a release and a 2 s wait does the
        // second 1.5 s hold remove the problem.
        Drag(s.tools[ice], at);
        Assert.Equal(20, s.problems[0].myStrength);
        Release();
        Engine.Run(2f);
        Drag(s.tools[ice], at, 1.5f);
        AssertRemoved(s, 3, at);
    }

    [Fact]
    public void TissuesDryMouthWater()
    {
        DentistScene s = WithTool(tissues, (Kind.mouthWater, 20));
        Vector3 at = At(s.problems[0]);
        Drag(s.tools[tissues], at, 1.5f);
        AssertRemoved(s, 4, at);
    }

    [Fact]
    public void LaserBlastsMicroObjects()
    {
        DentistScene s = WithTool(laser, (Kind.microObjects, 20));
        Vector3 at = At(s.problems[0]);
        Drag(s.tools[laser], at, 0.3f);
        Assert.Contains(Effects("microObjBlast"), b => b.transform.position == at);
        AssertRemoved(s, 7, at);
    }

    [Fact]
    public void RemoverCarriesTheItemAndDropsItOnRelease()
    {
        DentistScene s = WithTool(remover, (Kind.removable, 10));
        DeseaseType item = s.problems[0];
        Vector3 at = At(item);
        Transform tip = s.tools[remover].transform.Find("Tip");
        // The carried item is parented to the tip with the hands closed to 0. On release it gets a
        // Rigidbody and is destroyed within 1.2 s, and the hands return to 30 and 330.
        Drag(s.tools[remover], at, 1.2f);
        Assert.Equal(tip, item.transform.parent);
        Assert.Equal(0f, tip.GetComponent<Remover>().hands[0].transform.eulerAngles.z, 3);
        Release();
        Assert.NotNull(item.GetComponent<Rigidbody>());
        Engine.Run(1.2f);
        Assert.True(item == null);
        Assert.Equal("0", s.Tile(2));
        Assert.True(s.Ticked(2));
        Assert.Equal(30f, tip.GetComponent<Remover>().hands[0].transform.eulerAngles.z, 3);
        Assert.Equal(330f, tip.GetComponent<Remover>().hands[1].transform.eulerAngles.z, 3);
    }

    [Fact]
    public void Remover2PullsFungus3()
    {
        DentistScene s = WithTool(remover2, (Kind.fungus3, 10));
        Vector3 at = At(s.problems[0]);
        // fungus3 gets a Rigidbody and loses its collider, and counts as removed a second later.
        Drag(s.tools[remover2], at, 0.3f);
        Assert.NotNull(s.problems[0].GetComponent<Rigidbody>());
        Assert.Null(s.problems[0].GetComponent<Collider>());
        Engine.Run(1f);
        AssertRemoved(s, 8, at);
    }

    [Fact]
    public void PasteTubeLaysOneBlobAtATime()
    {
        DentistScene s = WithTool(paste, (Kind.mouthInjury, 1), (Kind.mouthInjury, 1));
        Vector3 first = At(s.problems[0]), second = At(s.problems[1]);
        // Only one Paste copy exists at a time: moving over the second injury keeps it single, and
        // 2.5 s away from both clears it after the first injury is done.
        Drag(s.tools[paste], first, 0.3f);
        Assert.Single(Engine.objects, o => o.name == "Paste(Clone)");
        DentistScene.Hold(second, 0.5f);
        Assert.Single(Engine.objects, o => o.name == "Paste(Clone)");
        DentistScene.Hold(new Vector3(0f, -3f, 0f), 2.5f);
        Assert.DoesNotContain(Engine.objects, o => o.name == "Paste(Clone)");
        Assert.Equal("1", s.Tile(6));
        DentistScene.Hold(second, 2.5f);
        AssertRemoved(s, 6, second);
    }

    [Fact]
    public void InjectionPullsTheBubbleAfterAFreshPress()
    {
        DentistScene s = WithTool(injection, (Kind.infectionBubble, 10));
        Vector3 at = At(s.problems[0]);
        var drag = s.tools[injection].GetComponent<DragObjectBase>();
        // The first press and release do not pull: strength stays at 10, ShouldReset is false and
        // Help shows. A fresh press starts the Animator, and 0.3 s later the bubble is removed
        // with ShouldReset true again.
        Drag(s.tools[injection], at, 0.3f);
        Release();
        Engine.Run(0.5f);
        Assert.Equal(10, s.problems[0].myStrength);
        Assert.False(drag.ShouldReset);
        Assert.True(s.tools[injection].transform.Find("Help").gameObject.activeSelf);
        Input.SetMouseButton(0, true);
        Engine.Step();
        Assert.True(s.tools[injection].GetComponent<Animator>().enabled);
        Engine.Run(0.3f);
        AssertRemoved(s, 11, at);
        Assert.True(drag.ShouldReset);
        Assert.False(s.tools[injection].GetComponent<Animator>().enabled);
    }

    [Fact]
    public void WaterFillerAndCollectorSetTheFill()
    {
        DentistScene s = Open(Level(new[] { filler, collector }), (Kind.waterInside, 0));
        ToolsManager.instance.UnlockTool(collector);
        Engine.Step();
        Material fill = s.level.waterObj.GetComponent<Renderer>().material;
        Drag(s.tools[filler], At(s.problems[0]), 0.5f);
        int full = s.problems[0].myStrength;
        Assert.InRange(full, 20, 30);
        // _Progress tracks strength / 100; a strength of 25 gives 0.25.
        Assert.Equal(full * 0.01f, fill.GetFloat("_Progress"), 4);
        Assert.Equal("clip4", s.player.SOUNDSOURCE.clip.name);
        Release();
        Engine.Run(2f);
        Drag(s.tools[collector], At(s.problems[0]), 0.2f);
        Assert.True(s.problems[0].myStrength < full);
        Assert.Equal(s.problems[0].myStrength * 0.01f, fill.GetFloat("_Progress"), 4);
    }

    [Fact]
    public void ToothRemoverPullsAToothAndShowsTheNewOne()
    {
        // Tooth child 0 is hidden at start and is shown once the broken tooth is gripped.
        DentistScene s = Open(Level(new[] { toothRemover }, false, false, 0), (Kind.brokenTooth, 1));
        Engine.Step();
        DeseaseType tooth = s.problems[0];
        Vector3 at = At(tooth);
        Assert.False(s.teeth.transform.GetChild(0).gameObject.activeSelf);
        Drag(s.tools[toothRemover], at, 0.2f);
        Assert.Equal(s.tools[toothRemover].transform.Find("Tip"), tooth.transform.parent);
        Assert.True(s.teeth.transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal("clip8", s.player.SOUNDSOURCE.clip.name);
        Release();
        Assert.NotNull(tooth.GetComponent<Rigidbody2D>());
        Engine.Run(1.2f);
        Assert.True(tooth == null);
        Assert.Equal("0", s.Tile(9));
    }

    [Fact]
    public void MicroToolOpensTheMicroscopeView()
    {
        DentistScene s = Open(Level(new[] { spray }, false, true), (Kind.microObjects, 20));
        Engine.Step();
        Assert.False(WinConditions.instance.gameObject.activeSelf);
        Assert.False(s.tools[spray].activeSelf);
        // Dropping MicroTool on innerView shows the microscope view, WinConditions and the spray,
        // and destroys both objects.
        Drag(s.microTool, s.innerView.transform.position, 0.5f);
        Release();
        Assert.True(s.level.microScopeObj.activeSelf);
        Assert.True(WinConditions.instance.gameObject.activeSelf);
        Assert.True(s.tools[spray].activeSelf);
        Assert.True(s.microTool == null && s.innerView == null);

        Input.mousePosition = ToScreen(s.microscope.transform.position);
        Input.SetMouseButton(0, true);
        Engine.Step();
        Input.mousePosition = ToScreen(new Vector3(5f, -1f, 0f));
        Engine.Step();
        // The pointer at x 5 is clamped to maxX 2, y -1 is within bounds, and z ends at -10.2.
        Assert.Equal(new Vector3(2f, -1f, -10.2f), s.microscope.transform.position);
    }

    [Fact]
    public void RemovalLowersTheCountWithoutThePatientSoundWhileTwoAreLeft()
    {
        // Only the first fungus is weak enough to clear in 0.3 s, so the count drops from 3 to 2
        // without a tick, with voice1 playing.
        DentistScene s = WithTool(spray, (Kind.fungus1, 12), (Kind.fungus1, 50), (Kind.fungus1, 50));
        Assert.Equal("3", s.Tile(0));
        Drag(s.tools[spray], At(s.problems[0]), 0.3f);
        Assert.Equal("2", s.Tile(0));
        Assert.False(s.Ticked(0));
        Assert.Equal("voice1", s.player.SOURCE3.clip.name);
    }
}

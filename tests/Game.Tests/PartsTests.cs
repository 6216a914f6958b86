/*
 * Tests game components outside a full game start. Each test builds the objects it needs by hand,
 * then checks state after adding a component, stepping the engine or sending Play's host commands.
 * Every test except the config-table one begins with GameRun.Blank. Blank empties prefs, the
 * console and the scene, because the managers are static singletons and would otherwise keep
 * another test's state. The config-table test instead feeds ';'-separated rows through Rows into
 * each table's ResetData and checks what the lookups return. The window test registers prefabs
 * with Resources so the mount can create windows from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Parts that run wherever a scene puts them, placed here on objects the test makes.</summary>
public class PartsTests
{
    /// <summary>
    /// Splits each row on ';' into a list of cells, the shape ResetData takes; "1;1;NULL" becomes
    /// ["1", "1", "NULL"].
    /// </summary>
    static List<List<string>> Rows(params string[] rows) { return rows.Select(r => r.Split(';').ToList()).ToList(); }

    [Fact]
    public void SignIn_JudgedAgainstTheLastSavedSignIn()
    {
        GameRun.Blank();
        DateTimeMgr mgr = DateTimeMgr.Instance;
        // Seeds the saved sign-in time; the state this first call returns is not checked.
        mgr.SignInJudge(new DateTime(2026, 3, 10, 9, 0, 0));
        // Twelve hours later on the same date gives None, while the next date only eleven hours
        // later gives TheSameDay, so the judgement follows calendar dates rather than elapsed
        // hours.
        Assert.Equal(TimeState.None, mgr.SignInJudge(new DateTime(2026, 3, 10, 21, 0, 0)));
        Assert.Equal(TimeState.TheSameDay, mgr.SignInJudge(new DateTime(2026, 3, 11, 8, 0, 0)));
        // A jump of one month and then of one year both give TheSameMonth.
        Assert.Equal(TimeState.TheSameMonth, mgr.SignInJudge(new DateTime(2026, 4, 11, 8, 0, 0)));
        Assert.Equal(TimeState.TheSameMonth, mgr.SignInJudge(new DateTime(2027, 4, 11, 8, 0, 0)));
    }

    [Fact]
    public void ConfigTables_RowsIn_LookupsOut()
    {
        LevelConfig_1 rings = new LevelConfig_1();
        // The first cell of a ring row is not among the five fields read back. With two rows,
        // GetLevelInfo(1) yields the second row (first cell 2), and GetLevelInfo(2) yields null
        // rather than throwing.
        rings.ResetData(Rows("1;1;NULL;NULL;NULL;0", "2;3;90,180;1-270;1-315-20;45"));
        Assert.Equal(2, rings.GetCount());
        LevelItemInfo_1 row = rings.GetLevelInfo(1);
        Assert.Equal(new[] { "3", "90,180", "1-270", "1-315-20", "45" }, new[] { row.chassis, row.box, row.spine, row.sector, row.rotate });
        Assert.Null(rings.GetLevelInfo(2));

        SkinConfig skins = new SkinConfig();
        // Cells are type, index, icon, get-type code, num, material and backJewel. The two type-2
        // rows come back as c then b: the reverse of input order, and in index order.
        // ReturnTypeNum counts the two distinct types.
        skins.ResetData(Rows("2;2;b;1;100;skin_09;20", "1;1;a;1;50;skin_00;10", "2;1;c;2;100;skin_08;20"));
        Assert.Equal(2, skins.ReturnTypeNum());
        Assert.Equal(new[] { "c", "b" }, skins.GetSkinGroupInfo(2).Select(s => s.iconName));
        SkinItemInfo info = skins.GetSkinInfo(new SkinIndex(2, 2));
        // global:: is needed because inside a class GetType names the inherited object.GetType
        // method, which would hide the GetType type.
        Assert.Equal((2, 2, global::GetType.Jewel, 100, "skin_09", 20), (info.skinType, info.index, info.getType, info.num, info.meterialName, info.backJewel));

        MissionConfig missions = new MissionConfig();
        missions.ResetData(Rows("3;m;true;7"));
        // The last cell of the mission row is read back as message, and "true" in the third cell
        // sets isPass.
        Assert.Equal(7, missions.GetMissionInfo(3).message);
        Assert.True(missions.GetMissionInfo(3).isPass);
        Assert.Null(missions.GetMissionInfo(1));

        LevelConfig levels = new LevelConfig();
        // The test expects "yes" in the pass cell to leave isPass false. Unlike the ring table, 2
        // here yields the second row and 3 yields null.
        levels.ResetData(Rows("1;one;false;red", "2;two;yes;blue"));
        Assert.Equal("two", levels.GetLevelInfo(2).itemName);
        Assert.False(levels.GetLevelInfo(2).isPass);
        Assert.Null(levels.GetLevelInfo(3));
        Assert.Equal(2, levels.GetCount());
    }

    /// <summary>
    /// Makes an inactive prefab that carries its window id and registers it with Resources under
    /// the given path for the mount to find.
    /// </summary>
    static GameObject Window(string path, UIWindowID id)
    {
        GameObject prefab = new GameObject(id.ToString());
        prefab.SetActive(false);
        prefab.AddComponent<UIWindow>().windowID = id;
        Resources.Register(path, prefab);
        return prefab;
    }

    [Fact]
    public void WindowMount_MakesAWindowOnDemand_OnceAndShownAlone()
    {
        GameRun.Blank();
        UIWindowMount mount = new GameObject("Mount").AddComponent<UIWindowMount>();
        // The mount sits off the origin, so a window's local position of zero shows it was placed
        // relative to the mount rather than keeping its prefab position.
        mount.transform.localPosition = new Vector3(5, 5, 0);
        Window("Prefabs/UI/GameWindow", UIWindowID.GameWindow);
        Window("Prefabs/UI/MainWindow", UIWindowID.MainWindow);
        mount.ChangeWindows(UIWindowID.GameWindow, "GameWindow");
        Assert.Equal(1, mount.transform.childCount);
        Transform game = mount.transform.GetChild(0);
        Assert.True(game.gameObject.activeSelf);
        Assert.Equal(Vector3.zero, game.localPosition);
        Assert.Equal(Vector3.one, game.localScale);
        // Asking again for the window already made reuses it; no second child appears.
        mount.ChangeWindows(UIWindowID.GameWindow, "GameWindow");
        Assert.Equal(1, mount.transform.childCount);
        // A new id adds its own child and deactivates the previous one, leaving exactly one active
        // window.
        mount.ChangeWindows(UIWindowID.MainWindow, "MainWindow");
        Assert.Equal(2, mount.transform.childCount);
        Assert.False(game.gameObject.activeSelf);
        Assert.True(mount.transform.GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void EndlessPillar_RingsOfRandomSectors_StartRing_RebuiltLowerBelowTheCamera()
    {
        GameRun.Blank();
        // Templates hang under an inactive root named Prefabs, which GameRun.Find skips. Their
        // triggers are disabled.
        GameObject holder = new GameObject("Prefabs");
        holder.SetActive(false);
        GameObject sector = new GameObject("sector");
        sector.transform.SetParent(holder.transform);
        GameObject mesh = new GameObject("mesh", typeof(MeshRenderer));
        mesh.transform.SetParent(sector.transform);
        mesh.GetComponent<MeshRenderer>().sharedMaterial = new Material("floor");
        // The empty ring's GroundCreateSector points at the sector template; the checks below
        // expect eight sector clones per ring.
        GameObject empty = new GameObject("empty", typeof(GroundTrigger), typeof(GroundCreateSector));
        empty.transform.SetParent(holder.transform);
        empty.GetComponent<GroundTrigger>().enabled = false;
        empty.GetComponent<GroundCreateSector>().sectorPrefabs = sector;
        GameObject start = new GameObject("start", typeof(GroundTrigger));
        start.transform.SetParent(holder.transform);
        start.GetComponent<GroundTrigger>().enabled = false;

        GameObject ball = new GameObject("ball", typeof(Rigidbody));
        new GameObject("qiu", typeof(Animation)).transform.SetParent(ball.transform);
        ball.AddComponent<PlayerControl>().enabled = false;
        // Raised while the pillar builds, then lowered before the first Step below.
        PlayerControl.Instance.isStartOrRevive = true;
        GameObject camera = new GameObject("camera", typeof(Camera));
        camera.tag = "MainCamera";
        // The camera starts above the rings. It is moved below them later, together with every
        // trigger marked entered, before the rebuild is expected.
        camera.transform.position = Vector3.up * 50;

        // A fixed seed makes the random sector layout repeat, including the seven active sectors
        // expected on the first ring.
        UnityEngine.Random.InitState(235);
        GameObject pillarObject = new GameObject("pillar");
        // The component is added while its object is inactive, so groundEmpty and groundStart are
        // set before activation runs its start-up.
        pillarObject.SetActive(false);
        PillarControl pillar = pillarObject.AddComponent<PillarControl>();
        pillar.groundEmpty = empty;
        pillar.groundStart = start;
        pillarObject.SetActive(true);
        Transform rings = pillar.transform;
        Assert.Equal(10, rings.childCount);
        // Ten rings stack 10 units apart, from y 0 to 90, and the start ring is the last child.
        Assert.Equal(Enumerable.Range(0, 10).Select(i => i * 10f), Enumerable.Range(0, 10).Select(i => rings.GetChild(i).localPosition.y));
        Assert.Equal("start(Clone)", rings.GetChild(9).name);
        Assert.Equal(8, rings.GetChild(0).childCount);
        Assert.Equal(7, Enumerable.Range(0, 8).Count(i => rings.GetChild(0).GetChild(i).gameObject.activeSelf));
        // Each of the nine non-start rings keeps at least one of its eight sectors hidden.
        Assert.All(Enumerable.Range(0, 9), r => Assert.InRange(Enumerable.Range(0, 8).Count(i => rings.GetChild(r).GetChild(i).gameObject.activeSelf), 0, 7));

        PlayerControl.Instance.isStartOrRevive = false;
        Engine.Step();
        // With the camera above the rings and no ring entered, a frame leaves the pillar in place.
        Assert.Equal(0f, rings.position.y);
        foreach (Transform t in Enumerable.Range(0, 10).Select(rings.GetChild)) t.GetComponent<GroundTrigger>().isEnter = true;
        camera.transform.position = Vector3.down;
        // This frame rebuilds the pillar: it keeps ten rings, clears every trigger, moves from y 0
        // to -200, and puts an empty ring where the start ring was.
        Engine.Step();
        Assert.Equal(-200f, rings.position.y);
        Assert.Equal(10, rings.childCount);
        Assert.All(Enumerable.Range(0, 10).Select(rings.GetChild), t => Assert.False(t.GetComponent<GroundTrigger>().isEnter));
        Assert.Equal("empty(Clone)", rings.GetChild(9).name);
        Play.Host.Run("drag 100");
        // A drag of +100 leaves the pillar at 350°, that is -10° from 0, so here ten drag units
        // turn one degree against the drag's sign.
        Assert.Equal(350f, rings.localEulerAngles.y, 2);
    }

    [Fact]
    public void ForceTest_SpaceThrowsEveryChildOffAsFallingDebris()
    {
        GameRun.Blank();
        GameObject parent = new GameObject("burst", typeof(ForceTest));
        // Pieces get only a MeshCollider; the Rigidbody checked below must come from ForceTest.
        GameObject[] pieces = Enumerable.Range(0, 3).Select(i => new GameObject("piece" + i, typeof(MeshCollider))).ToArray();
        foreach (GameObject p in pieces) p.transform.SetParent(parent.transform);
        Play.Host.Run("key space");
        Assert.Equal(0, parent.transform.childCount);
        Assert.All(pieces, p =>
        {
            Assert.Null(p.transform.parent);
            Assert.False(p.GetComponent<MeshCollider>().enabled);
            Assert.Equal(-10f, p.GetComponent<Rigidbody>().velocity.y, 3);
        });
        Play.Host.Run("wait 0.5");
        // p == null uses Unity's overloaded equality, which is true for a destroyed object while
        // the C# reference is still held.
        Assert.All(pieces, p => Assert.True(p == null));
    }

    [Fact]
    public void ClearConsole_EnablingItEmptiesTheEditorConsole()
    {
        GameRun.Blank();
        Debug.Log("something");
        Assert.NotEmpty(Debug.entries);
        // Adding the component is enough; the entries are gone without any Step.
        new GameObject("clear").AddComponent<ClearConsoleDebug>();
        Assert.Empty(Debug.entries);
    }
}

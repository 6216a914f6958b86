/*
 * Plays level 1 through Play's host commands. Playing starts from empty prefs, waits past the
 * logo, enters the level, runs it one more second and then runs the given commands. Path1's fixed
 * drag amounts steer the ball through or onto given rings, so each test's drags and waits only
 * hold in the order written from that start. Assertions read the manager singletons, prefs, the
 * printed sound and ad lines, and the text "show" prints for open windows.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static GameRun;

/// <summary>Level building, play, death and revive, result, level end.</summary>
public class PlayTests
{
    static GameRun Playing(params string[] commands)
    {
        return GameRun.Start(false, "wait 4", "press Btn_OnLevelEnter", "wait 1").Do(commands);
    }

    [Fact]
    public void LevelBuilding_RingsFromTheTable_LoopedLevels_NewColoursEveryThirdBuild()
    {
        Playing();
        Transform pillar = CenterPillar.Instance.transform;
        // Level 1 builds seven rings, and groundNumber agrees.
        Assert.Equal(7, pillar.childCount);
        Assert.Equal(7, CenterPillar.Instance.groundNumber);
        Assert.Equal(-8f, pillar.GetChild(2).position.y, 3);
        // A ring holds its chassis first, then its sectors; the last ring holds the bottom
        // chassis.
        Assert.Equal(new[] { "chassis_2(Clone)", "sector_1(Clone)" }, Enumerable.Range(0, 2).Select(i => pillar.GetChild(1).GetChild(i).name));
        Assert.Equal("chassis_bottom(Clone)", pillar.GetChild(6).GetChild(0).name);
        Assert.Equal(1f, pillar.GetChild(1).GetChild(0).GetChild(0).lossyScale.y, 3);
        // No colour set has been chosen after the first build.
        Assert.Equal(0, PlayerPrefs.GetInt(SceneMatrialSetting.Key_MaterialCount));

        // Level 25 builds as level 15 with 11 rings, so levels past the table map back onto
        // earlier ones. The colour count is still 0 on this second build.
        ConstantMgr.Instance.LevelCustoms = 25;
        CenterPillar.Instance.Init();
        Engine.Step();
        Assert.Equal(15, CenterPillar.Instance.currentLevel);
        Assert.Equal(11, pillar.childCount);
        Assert.Equal(0, PlayerPrefs.GetInt(SceneMatrialSetting.Key_MaterialCount));
        // Spikes left above their range (as after a frame hitch) bob back into it.
        Transform spikes = Engine.SceneObjects().First(g => g.GetComponent<ShortSpineShrinke>() != null && g.activeInHierarchy).transform;
        // Spikes are pushed to y 0.5, above their range; one second of frames brings them back
        // between -0.06 and 0.21.
        spikes.localPosition = new Vector3(spikes.localPosition.x, 0.5f, spikes.localPosition.z);
        Engine.Run(1);
        Assert.InRange(spikes.localPosition.y, -0.06f, 0.21f);
        CenterPillar.Instance.Init();
        Engine.Step();
        // The third build chooses colours. The saved count indexes the scene material list: that
        // set's skybox goes on the camera and its chassis colour on the first ring's chassis mesh.
        int colours = PlayerPrefs.GetInt(SceneMatrialSetting.Key_MaterialCount);
        Assert.NotEqual(0, colours);
        SceneMaterial set = SceneMatrialSetting.Instance.sm[colours];
        Assert.Same(set.skyBoxMaterial, SceneMatrialSetting.Instance.cameraSkyBox.material);
        Assert.Equal(set.chassisColor, pillar.GetChild(0).GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material.color);
    }

    [Fact]
    public void Play_DragTurnsAGapUnderTheBall_ItDropsAndScores()
    {
        GameRun run = Playing();
        // Strike is printed within the first second of play.
        Assert.Contains("[sound] Strike", run.Printed());
        run.Do(Path1.IntoRing2, "wait 2");
        Assert.Contains("[sound] Pass", run.Printed());
        // Falling through ring 1 counts one barrier and one point. The bar's 0.14 matches one ring
        // passed out of seven.
        Assert.Equal(1, PlayerControl.Instance.barrierNum);
        Assert.Contains("scoreCur: 1", run.Show());
        Assert.Contains("progressBar: [progress] fill 0.14", run.Show());
        // Rings 3 to 5 passed in one drag put the ball in Sprint at 8 points. Smashing ring 6 and
        // landing raises the score to 9 and leaves the ball below y -23.
        run.Do(Path1.ThroughRing2, "wait 2", Path1.Streak, "wait 1.5");
        Assert.Equal(PlayerState.Sprint, PlayerControl.Instance.state);
        Assert.Equal(8, ScoreMgr.Instance.PlayerScore);
        run.Do("wait 3");
        Assert.Equal(9, ScoreMgr.Instance.PlayerScore);
        Assert.True(PlayerControl.Instance.transform.position.y < -23);
    }

    [Fact]
    public void DeathAndRevive_FirstDeathOffersRevive_TheNextGoesToResults()
    {
        GameRun run = Playing(Path1.IntoRing2, "wait 2", Path1.OntoBarrier2, "wait 1");
        // Landing on ring 2's red sector prints Die and offers the revive window.
        Assert.Contains("[sound] Die", run.Printed());
        Assert.True(Open("ReviveWindow"));
        // After five seconds the thanks button shows as well.
        run.Do("wait 5");
        Assert.True(Open("btn_Thanks"));
        // Revive asks for ad 3. The typed result "ad 1,1" reports success, and play resumes in
        // GameWindow.
        run.Do("press Btn_Revive");
        Assert.Contains("[ad] show 3", run.Printed());
        run.Do("ad 1,1", "wait 2");
        Assert.True(Open("GameWindow"));
        Assert.Contains("[sound] Strike", run.Printed());
        run.Do(Path1.AfterRevive, "wait 2");
        Assert.Equal(2, PlayerControl.Instance.barrierNum);
        // The second death goes straight to results, with no revive offer.
        run.Do(Path1.OntoBarrier3, "wait 2");
        Assert.True(Open("ResultWindow"));
        Assert.False(Open("ReviveWindow"));
    }

    [Fact]
    public void Result_AwardsOnlyWhatThePanelShows_RestartSavesTheBest()
    {
        // "ad 1,0" reports a failed ad, leading to the results. At 1 point there is no award panel
        // and no jewel.
        GameRun run = Playing(Path1.IntoRing2, "wait 2", Path1.OntoBarrier2, "wait 1", "ad 1,0");
        Assert.True(Open("ResultWindow"));
        Assert.False(Open("awardPre"));
        Assert.Equal(0, JewelMgr.Instance.GetJewel());

        // Playing clears prefs again, so the jewel balance restarts at 0.
        run = Playing(Path1.IntoRing2, "wait 2");
        ScoreMgr.Instance.AddScore(30);
        run.Do(Path1.OntoBarrier2, "wait 1", "press Btn_Exit");
        string shown = run.Show();
        // 31 points show an award of X 2, and the balance holds exactly those 2 jewels.
        Assert.Contains("currentScoreText: 31", shown);
        Assert.Contains("awardText: X 2", shown);
        Assert.Equal(2, JewelMgr.Instance.GetJewel());
        // Restart saves 31 as the best, and the main menu shows it with the 2 jewels.
        run.Do("press Btn_OnRestartClick");
        shown = run.Show();
        Assert.Contains("levelHighest: 31", shown);
        Assert.Contains("jewelNum: 2", shown);
    }

    [Fact]
    public void LevelEnd_SuccessAwardsJewels_NextLevelBuildsLevelTwo()
    {
        // The full path ends level 1: the success window with fireworks, one jewel, and no skin
        // tip.
        GameRun run = Playing(Path1.IntoRing2, "wait 2", Path1.ThroughRing2, "wait 2", Path1.Streak, "wait 4");
        Assert.True(Open("SuccessWindow"));
        Assert.True(Open("Fireworks(Clone)"));
        Assert.Contains("awardText: X 1", run.Show());
        Assert.Equal(1, JewelMgr.Instance.GetJewel());
        Assert.False(Open("AwardSkinTip"));
        // Next level saves level 2 and marks the first level row passed. It builds as many rings
        // as ring table entry 1 has rows.
        run.Do("press Btn_OnNextLevelClick", "wait 1");
        Assert.True(Open("GameWindow"));
        Assert.Equal(2, PlayerPrefs.GetInt("KeyLevelCustoms"));
        Assert.True(CenterPillar.Instance.levelConfig.GetLevelInfo(1).isPass);
        Assert.Equal(CenterPillar.Instance._LevelConfig_1[1].GetCount(), CenterPillar.Instance.transform.childCount);
        Assert.Contains("CurLevel: 2", run.Show());
    }

    [Theory]
    [InlineData(5, "Btn_OnExitCLick", "skin_icon_4_5", 4, 5)]
    [InlineData(10, "Btn_OnUseClick", "skin_icon_3_1", 3, 1)]
    public void LevelEnd_AtLevelsFiveAndTen_TheAwardSkinTipGivesTheSkin(int level, string button, string icon, int type, int index)
    {
        GameRun run = Playing(Path1.IntoRing2, "wait 2", Path1.ThroughRing2, "wait 2");
        // Set after the path has started, so the finish counts as that level. Level 5 gives X 2
        // and level 10 gives X 3 (level / 5 + 1), plus a skin tip; either tip button grants the
        // skin.
        ConstantMgr.Instance.LevelCustoms = level;
        run.Do(Path1.Streak, "wait 4");
        Assert.Contains("awardText: X " + (level / 5 + 1), run.Show());
        Assert.Contains("skinSprite: [" + icon + "]", run.Show());
        run.Do("press " + button);
        Assert.False(Open("AwardSkinTip"));
        Assert.True(SkinMgr.Instance.isOwnSkin(new SkinIndex(type, index)));
    }
}

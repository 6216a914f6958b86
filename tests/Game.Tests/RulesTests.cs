/*
 * Checks single rules: jewel bounds and the best score on the bare managers after Blank, then a
 * sprinting ball and the skin pages inside a started game.
 */
using UnityEngine;
using Xunit;
using static GameRun;

/// <summary>Rules that the game rests on: jewel bounds, the best score, a sprinting ball, page bounds.</summary>
public class RulesTests
{
    [Fact]
    public void Jewels_CappedAt100000_ASpendBeyondTheBalanceFails()
    {
        GameRun.Blank();
        JewelMgr.Instance.Init();
        JewelMgr.Instance.AddJewel(99990);
        // 99990 + 500 would be 100490; the balance stops at 100000.
        JewelMgr.Instance.AddJewel(500);
        Assert.Equal(100000, JewelMgr.Instance.GetJewel());
        // A spend above the balance returns false and changes nothing; spending exactly the
        // balance succeeds and leaves 0.
        Assert.False(JewelMgr.Instance.SpendJewel(100001));
        Assert.True(JewelMgr.Instance.SpendJewel(100000));
        Assert.Equal(0, JewelMgr.Instance.Jewel);
    }

    [Fact]
    public void BestScore_OnlyALaterHigherScoreReplacesIt()
    {
        GameRun.Blank();
        ScoreMgr.Instance.PlayerScore = 12;
        ScoreMgr.Instance.SaveHistoryScore();
        // The expectations rely on saving clearing the running score. The 5 added next is
        // therefore a new score of 5, lower than 12 and not saved, and is cleared by the second
        // save.
        ScoreMgr.Instance.AddScore(5);
        ScoreMgr.Instance.SaveHistoryScore();
        Assert.Equal(12, ScoreMgr.Instance.GetHistoryScore());
        Assert.Equal(0, ScoreMgr.Instance.PlayerScore);
    }

    [Fact]
    public void SprintingBall_DoesNotDie()
    {
        GameRun.Start(false, "wait 4", "press Btn_OnLevelEnter", "wait 1");
        PlayerControl.Instance.state = PlayerState.Sprint;
        // Die during Sprint leaves GameWindow open, offers no revive and keeps the "player" tag.
        PlayerControl.Instance.Die();
        Assert.True(Open("GameWindow"));
        Assert.False(Open("ReviveWindow"));
        Assert.Equal("player", PlayerControl.Instance.tag);
    }

    [Fact]
    public void SkinPages_LeftStopsAtTheFirstPage_RightAtTheLast()
    {
        GameRun run = GameRun.Start(false, "wait 4", "press Btn_OnSkinEnter", "press Btn_OnLeftClick", "wait 1");
        // Left on the first page stays there at price 50. Four rights stop on the last page, index
        // 3, priced 200.
        Assert.Contains("priceText: 50", run.Show());
        run.Do("press Btn_OnRightClick", "press Btn_OnRightClick", "press Btn_OnRightClick", "press Btn_OnRightClick", "wait 1");
        Assert.Contains("priceText: 200", run.Show());
        Assert.Equal(3, Find("ScrollView").GetComponent<SkinScrollView>().GetCurrentPageIndex);
    }
}

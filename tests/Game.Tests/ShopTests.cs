/*
 * Drives the skin shop, lottery, ad rewards and back key through Play's commands. Shop opens the
 * skin window from empty prefs. No ad result comes on its own, so tests type "ad ID,FLAG" after a
 * screen asks for an ad. Draw seeds Random, starts a lottery and steps frame by frame, noting the
 * highlighted cell until a tip opens; this lets the drawn skin be compared with where the
 * highlight stopped.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameRun;

/// <summary>Skin shop, lottery, ads and rewards, back key.</summary>
public class ShopTests
{
    static GameRun Shop(params string[] commands)
    {
        return GameRun.Start(false, "wait 4", "press Btn_OnSkinEnter", "wait 1").Do(commands);
    }

    /// <summary>
    /// Regex.Escape keeps '[' and ']' literal instead of a character class.
    /// </summary>
    static int Count(string text, string part) { return Regex.Matches(text, Regex.Escape(part)).Count; }

    [Fact]
    public void SkinShop_PagesDotsAndPrices_PickingAnOwnedSkinWearsIt()
    {
        GameRun run = Shop();
        string shown = run.Show();
        // 32 icons, 31 masked, one selected. Three plain dots and one lit dot make four pages, and
        // the first page is lit.
        Assert.Equal(32, Count(shown, "icon: [skin_icon_"));
        Assert.Equal(31, Count(shown, "mask: [mask]"));
        Assert.Equal(1, Count(shown, "selected: [selected]"));
        Assert.Equal(1, Count(shown, "[dot_selected]"));
        Assert.Equal(3, Count(shown, "PageDot(Clone): [dot]"));
        Assert.Contains("priceText: 50", shown);
        run.Do("press Btn_OnRightClick", "wait 1");
        Assert.Contains("priceText: 100", run.Show());
        // Page index 1 of four is a scroll position of 1/(4-1) = 1/3.
        Assert.Equal(1 / 3f, Find("ScrollView").GetComponent<ScrollRect>().horizontalNormalizedPosition, 3);
        // A drag of -600 moves to the third page (150), and a drag of 1200 returns to the first
        // (50).
        run.Do("drag -600", "wait 1");
        Assert.Contains("priceText: 150", run.Show());
        run.Do("drag 1200", "wait 1");
        Assert.Contains("priceText: 50", run.Show());
        Assert.StartsWith("PageDot(Clone): [dot_selected]", run.Show().Split('\n').First(l => l.Contains("PageDot")).Trim());

        // Picking skin 2 while it is unowned leaves skin_00 on the ball. After buying it, the same
        // pick wears skin_01 and puts 1,2 first in Key_SkinStatus.
        run.Do("press ClickSelect 2");
        Assert.Equal("skin_00", BallMaterial());
        SkinMgr.Instance.BuySkin(new SkinIndex(1, 2));
        run.Do("press ClickSelect 2");
        Assert.Equal("skin_01", BallMaterial());
        Assert.StartsWith("1,2:", PlayerPrefs.GetString("Key_SkinStatus"));

        run.Do("press Btn_OnRightClick", "press Btn_OnExitClick", "wait 1", "press Btn_OnSkinEnter", "wait 1");
        // Leaving and re-entering the shop resets the scroll to the first page.
        Assert.Equal(0, Find("ScrollView").GetComponent<ScrollRect>().horizontalNormalizedPosition);
        Assert.Contains("priceText: 50", run.Show());
    }

    /// <summary>Draws with the given seed; returns the last highlighted cell (1-based) before a tip shows.</summary>
    static int Draw(GameRun run, int seed)
    {
        UnityEngine.Random.InitState(seed);
        run.Do("press Btn_OnSpendClick");
        // The first eight active SkinItems in scene order are taken as the lottery cells.
        SkinItem[] cells = Engine.SceneObjects().Select(g => g.GetComponent<SkinItem>()).Where(c => c != null && c.gameObject.activeInHierarchy).Take(8).ToArray();
        int highlighted = 0;
        // Capped at 300 frames; each frame records the lit cell, so the last one kept is where the
        // highlight stopped.
        for (int i = 0; i < 300 && !Open("BuyTip") && !Open("BackJewelTip"); i++)
        {
            Engine.Step();
            int lit = System.Array.FindIndex(cells, c => c.bilkImage.activeSelf);
            if (lit >= 0) highlighted = lit + 1;
        }
        return highlighted;
    }

    [Fact]
    public void Lottery_PaysDrawsAndStopsOnTheDrawnSkin_RefundsAnOwnedOne_RefusesWithTooFewJewels()
    {
        GameRun run = Shop("press Btn_OnSpendClick");
        // With no jewels, spending opens JewelUnenoughTip. Its button, then the free-jewel ad
        // reported as successful, funds exactly one draw, since the draw leaves 0.
        Assert.True(Open("JewelUnenoughTip"));
        run.Do("press Btn_OnSureClick", "wait 3", "press Btn_OnFreeJewelClick", "ad 3,1", "press Btn_OnSureClick");

        int lit = Draw(run, 3);
        string shown = run.Show();
        int drawn = int.Parse(Regex.Match(shown, @"skinSprite: \[skin_icon_1_(\d)\]").Groups[1].Value);
        // Skin 1 is owned from the start, so the draw lands on another skin, and the highlight
        // stops on its cell.
        Assert.NotEqual(1, drawn);
        Assert.Equal(drawn, lit);
        Assert.Contains("jewelText: 0", shown);
        Assert.True(SkinMgr.Instance.isOwnSkin(new SkinIndex(1, drawn)));
        run.Do("press Btn_OnUseClick");
        Assert.Equal("skin_0" + (drawn - 1), BallMaterial());

        run.Do("wait 3", "press Btn_OnFreeJewelClick", "ad 3,1", "press Btn_OnSureClick");
        // The same seed draws the same skin, now owned: BackJewelTip returns 10 jewels. 10 is too
        // few for another draw, so spending leaves the balance at 10.
        Assert.Equal(drawn, Draw(run, 3));
        shown = run.Show();
        Assert.Contains("== BackJewelTip", shown);
        Assert.Contains("jewelText: X 10", shown);
        Assert.Equal(10, JewelMgr.Instance.GetJewel());
        run.Do("press Btn_OnSpendClick");
        Assert.Equal(10, JewelMgr.Instance.GetJewel());
    }

    [Fact]
    public void Lottery_ClosingTheShopMidDraw_StillGivesTheSkin_AndFreesTheButton()
    {
        GameRun run = Shop("press Btn_OnFreeJewelClick", "ad 3,1", "press Btn_OnSureClick");
        UnityEngine.Random.InitState(3);
        // Exiting half a second into the draw does not cancel it: BuyTip shows later and the skin
        // is owned.
        run.Do("press Btn_OnSpendClick", "wait 0.5", "press Btn_OnExitClick", "wait 3");
        string shown = run.Show();
        Assert.Contains("== BuyTip", shown);
        int drawn = int.Parse(Regex.Match(shown, @"skinSprite: \[skin_icon_1_(\d)\]").Groups[1].Value);
        Assert.True(SkinMgr.Instance.isOwnSkin(new SkinIndex(1, drawn)));
        run.Do("press Btn_OnUseClick", "wait 0.1");
        Assert.Equal("skin_0" + (drawn - 1), BallMaterial());

        // A fresh reward is spent in full, so the spend button works again after the interrupted
        // draw.
        run.Do("press Btn_OnSkinEnter", "press Btn_OnFreeJewelClick", "ad 3,1", "press Btn_OnSureClick", "press Btn_OnSpendClick");
        Assert.Equal(0, JewelMgr.Instance.GetJewel());
    }

    [Fact]
    public void Ads_ScreensAskForTheirAds_RewardsLandOnlyOnSuccessAndOnlyOnTheOpenScreen()
    {
        GameRun run = GameRun.Start(false, "wait 4");
        // The main menu asks for ad 1, and the free-jewel screen asks for ad 4.
        Assert.Contains("[ad] show 1", run.Printed());
        run.Do("press Btn_OnFreeJewelEnter");
        Assert.Contains("[ad] show 4", run.Printed());
        // A failed result gives nothing; a successful one gives 50.
        run.Do("ad 2,0");
        Assert.False(Open("AwardJewelTip"));
        Assert.Equal(0, JewelMgr.Instance.GetJewel());
        run.Do("ad 2,1");
        string shown = run.Show();
        Assert.Contains("jewelText: X 50", shown);
        Assert.Contains("jewelNum: 50", shown);
        run.Do("press Btn_OnSureClick", "press Btn_OnSkinEnter", "press Btn_OnFreeJewelClick");
        Assert.Contains("[ad] show 5", run.Printed());
        // In the skin shop only result id 3 pays; ids 2 and 9 are ignored there, so the balance
        // reaches 100 rather than 150.
        run.Do("ad 3,1", "ad 2,1", "ad 9,1");
        Assert.Contains("jewelText: 100", run.Show());
        Assert.Equal(100, JewelMgr.Instance.GetJewel());
    }

    [Fact]
    public void BackKey_OpensTheExitDialog_CancelClosesIt_SureQuits()
    {
        // ExitGame() returns 0, so escape opens the game's own exit dialog, which asks for ad 8.
        GameRun run = GameRun.Start(false, "wait 4", "press Btn_OnLevelEnter", "key escape");
        Assert.True(Open("ExitGame"));
        Assert.Contains("[ad] show 8", run.Printed());
        run.Do("press Btn_OnCancelExit");
        Assert.False(Open("ExitGame"));
        run.Do("key escape");
        // Run returns false once the game quits; Do's assertion would fail here, so Run is called
        // directly.
        Assert.False(Play.Host.Run("press Btn_OnSureExit"));
    }
}

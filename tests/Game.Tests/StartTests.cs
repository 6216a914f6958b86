/*
 * Checks the way into the game: the logo timing, first-run defaults and whether they last across a
 * second start, the main menu buttons and the sound toggle. A second start passes keepPrefs, so
 * prefs written by the first run remain while the static managers start again.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static GameRun;

/// <summary>Logo, start-up, main menu, sound.</summary>
public class StartTests
{
    [Fact]
    public void Logo_LoadsMainSceneAfterThreeSeconds()
    {
        // At 2.9 s the logo still shows. A start with kept prefs, then 3.1 s, reaches the scene
        // holding StartGame and no logo.
        GameRun.Start(false, "wait 2.9");
        Assert.True(Open("UILogoWindow"));
        Assert.DoesNotContain(Engine.SceneObjects(), g => g.name == "StartGame");
        GameRun.Start(true).Do("wait 3.1");
        Assert.Contains(Engine.SceneObjects(), g => g.name == "StartGame");
        Assert.DoesNotContain(Engine.SceneObjects(), g => g.name == "UILogoWindow");
    }

    [Fact]
    public void StartUp_FirstRunWritesDefaults_SecondStartKeepsThem()
    {
        GameRun run = GameRun.Start(false, "wait 4");
        // The first-run message is printed only when a start finds no saved prefs.
        Assert.Contains("第一次进入游戏", run.Printed());
        Assert.Equal(1, PlayerPrefs.GetInt("KeyFirstEnterGame"));
        Assert.Equal(1, PlayerPrefs.GetInt("KeyLevelCustoms"));
        // The -1 defaults show the keys were written as 0, not just absent.
        Assert.Equal(0, PlayerPrefs.GetInt("KeyJewelCount", -1));
        Assert.Equal(0, PlayerPrefs.GetInt("KeyMaterialCount", -1));
        Assert.StartsWith("1,1:1, 1;", PlayerPrefs.GetString("Key_SkinStatus"));
        Assert.True(Open("World") && Open("MainWindow"));
        Assert.Equal("skin_00", BallMaterial());
        // 50 jewels earned before the restart show that the balance survives it.
        run.Do("press Btn_OnFreeJewelEnter", "ad 2,1");

        run = GameRun.Start(true, "wait 4");
        Assert.DoesNotContain("第一次进入游戏", run.Printed());
        Assert.False(StartGame.isFirstEnterGame);
        Assert.Contains("jewelNum: 50", run.Show());
        Assert.True(SkinMgr.Instance.isOwnSkin(new SkinIndex(1, 1)));
    }

    [Fact]
    public void MainMenu_ShowsJewelsAndBest_ButtonsSwitchWindows()
    {
        GameRun run = GameRun.Start(false, "wait 4");
        string shown = run.Show();
        Assert.Contains("== MainWindow", shown);
        Assert.Contains("jewelNum: 0", shown);
        Assert.Contains("levelHighest: 0", shown);
        run.Do("press Btn_OnLevelEnter");
        Assert.True(Open("GameWindow"));
        Assert.False(Open("MainWindow"));
        Assert.True(CenterPillar.Instance.isRotate);
        GameRun.Start(false, "wait 4", "press Btn_OnSkinEnter");
        Assert.True(Open("SkinWindow"));
        Assert.False(Open("MainWindow"));
    }

    [Fact]
    public void Sound_VoiceButtonSwapsIconAndSilencesEffects()
    {
        // Strike plays on the menu; after the voice button turns sound off, a level with a scored
        // pass prints no sound.
        GameRun run = GameRun.Start(false, "wait 4", "wait 2");
        Assert.Contains("[sound] Strike", run.Printed());
        run.Do("press Btn_OnVoiceSettingEnter");
        Assert.Contains("voiceImage: [voice_close]", run.Show());
        run.Do("press Btn_OnLevelEnter", "wait 2", Path1.IntoRing2, "wait 2");
        Assert.Equal(1, ScoreMgr.Instance.PlayerScore);
        Assert.DoesNotContain("[sound]", run.Printed());
        // A second press restores the open icon and the sound.
        run = GameRun.Start(false, "wait 4", "press Btn_OnVoiceSettingEnter", "press Btn_OnVoiceSettingEnter");
        Assert.Contains("voiceImage: [voice_open]", run.Show());
        run.Do("wait 2");
        Assert.Contains("[sound] Strike", run.Printed());
    }

    [Fact]
    public void Sound_ChannelsSavedOffStaySilentOnTheNextStart()
    {
        GameRun.Start(false, "wait 4");
        // Both channels saved as 0 start silent on the next start; one voice press turns sound
        // back on.
        PlayerPrefs.SetInt("KeyBGMusicStatus", 0);
        PlayerPrefs.SetInt("KeySoundEffectStatus", 0);
        GameRun run = GameRun.Start(true, "wait 4");
        Assert.Contains("voiceImage: [voice_close]", run.Show());
        run.Do("press Btn_OnLevelEnter", "wait 3");
        Assert.DoesNotContain("[sound]", run.Printed());
        run = GameRun.Start(true, "wait 4", "press Btn_OnVoiceSettingEnter", "wait 2");
        Assert.Contains("[sound] Strike", run.Printed());
    }
}

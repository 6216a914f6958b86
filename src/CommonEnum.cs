using UnityEngine;

public enum GetType
{
    Jewel = 1,
    LevelUp = 2
}

public enum SoundType
{
    None,
    BGMusic,
    Strike,
    Die,
    Pass,
    Pass_2,
    Pass_3,
    Pass_4
}

/// <summary>
/// 广告位
/// </summary>
public enum ADLocation
{
    /// <summary>
    /// These values are passed to the ad layer and must match the placements on that side.
    /// </summary>
    None = 0,
    MainWindowBanner = 1,
    GameWindowBanner = 2,
    Revive = 3,
    FreeJewel = 4,
    ShopFreeJewel = 5,
    ResultWindow = 6,
    SuccessWindow = 7,
    ExitGame = 8,
}

/// <summary>
/// 活动枚举
/// </summary>
public enum EventCode
{
    /// <summary>
    /// Identifies which ad reward callback fires; each window registers only its own code.
    /// </summary>
    None = 0,
    Revive = 1,
    FreeJewel = 2,
    ShopFreeJewel = 3
}
/// <summary>
/// 冲量规则类型(墙砖的性质)
/// </summary>
public enum BoardType
{
    None,         //无(不挂载)
    Chassis,      //底盘，墙砖
    Barrier,      //墙砖-障碍
    Bottom        //地砖
}

/// <summary>
/// 玩家动画类型
/// </summary>
public enum PlayerState
{
    None = 0,     //无
    Idle = 1,     //待机
    Run = 2,      //跑动
    Sprint = 3,   //冲刺
    Die = 4,      //死亡
}

/// <summary>
/// 皮肤类型
/// </summary>
public enum SkinType
{
    Type1 = 1,//普通皮肤
    Type2 = 2,//单抽皮肤
}

/// <summary>
/// UI枚举
/// </summary>
public enum UIWindowID
{
    /// <summary>
    /// Window order matters only where IDs are stored or compared as numbers; windows are looked up
    /// by value.
    /// </summary>
    None = 0,
    MainWindow,
    GameWindow,
    ReviveWindow,
    ResultWindow,
    SkinWindow,
    SuccessWindow
}

public enum ToolTipID
{
    /// <summary>
    /// Each tip prefab's ID must be unique; with duplicates UIManager keeps the first.
    /// </summary>
    None = 0,
    Buy = 1,
    BackJewel = 2,
    JewelUnenough = 3,
    AwardSkin = 4,
    AwardJewel = 5
}

/// <summary>
/// 皮肤界面分页类型
/// </summary>
public enum SkinPageType
{
    None = 0,       //空白类型。没有
    Common = 1,     //普通类型
    Medium = 2,     //中级类型
    Advanced = 3    //高级类型
}

/// <summary>
/// 对活类型ID
/// </summary>
public enum UIDlgId
{
    None,
    ExitGame

}

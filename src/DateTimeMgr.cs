using System;
using UnityEngine;

public enum TimeState
{
    None,       // 无
    TheSameYear,// 同年
    TheSameMonth,// 同月
    TheSameDay  // 同天
}

/// <summary>
/// Lazy singleton. The public constructor still allows separate instances to be created.
/// </summary>
public class DateTimeMgr
{

    static private DateTimeMgr _instance;
    private static string Key_DateTime = "KeyDateTime";

    public DateTimeMgr()
    {

    }

    /// <summary>
    /// 获取实例
    /// </summary>
    /// <returns></returns>
    public static DateTimeMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new DateTimeMgr();
            }
            return _instance;
        }
    }
    /// <summary>
    /// 上次签到时间
    /// </summary>
    string lastTime = "2018-08-05 13:21:25";
    public string LastTime
    {
        get
        {
            return PlayerPrefs.GetString(Key_DateTime, lastTime);
        }
    }

    public void Init()
    {
        // Writes the last sign-in back, or the lastTime field when none is saved.
        PlayerPrefs.SetString(Key_DateTime, LastTime);
    }

    /// <summary>
    /// 签到判断
    /// </summary>
    /// <param name="currentTime">本次签到时间</param>
    /// <returns>返回签到状态</returns>
    public TimeState SignInJudge(DateTime currentTime)
    {
        // LastTime reads the previous sign-in saved below. Convert.ToDateTime parses using the
        // current culture.
        DateTime lastTime = Convert.ToDateTime(LastTime);
        //更新本次签到
        PlayerPrefs.SetString(Key_DateTime, currentTime.ToString());

        // Returns TheSameMonth when the year or month differs, TheSameDay when only the day
        // differs, and None for the same date.
        if (lastTime.Year != currentTime.Year || lastTime.Month != currentTime.Month)//判断是否不在同年同月
        {
            return TimeState.TheSameMonth;
        }
        if (lastTime.Day != currentTime.Day)       // 判断是否不在同一天
        {
            return TimeState.TheSameDay;
        }

        return TimeState.None;
    }
}

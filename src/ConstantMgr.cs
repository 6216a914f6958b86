/*
 * Lazily created singleton whose properties read and write values saved in PlayerPrefs under fixed
 * keys, so each get returns the latest stored value with no caching.
 */
using UnityEngine;

public class ConstantMgr
{
	private static ConstantMgr _instance;
	public static ConstantMgr Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new ConstantMgr();
			}
			return _instance;
		}
	}
	private static string Key_FirstEnterGame = "KeyFirstEnterGame";
	private static string Key_LevelCustoms = "KeyLevelCustoms";
    public static string Key_PlayGameTimes = "KeyPlayGameTimes";
    public static string Key_FirstRevive = "KeyFirstRevive";


    void Init()
    {
        FirstGame = 0;
        //存储的第几关
        LevelCustoms = 1;
    }
    /// <summary>
    /// 是否第一次进入游戏   0表示第一次
    /// </summary>
    public int FirstGame
	{
		get
		{
			return PlayerPrefs.GetInt(Key_FirstEnterGame);
		}
		set
		{
			PlayerPrefs.SetInt(Key_FirstEnterGame, value);
		}
	}

	/// <summary>
	/// 当前进入的是第几关
	/// </summary>
	public int LevelCustoms
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so before any set the level reads as 0,
		// not 1.
		get
		{
			return PlayerPrefs.GetInt(Key_LevelCustoms);
		}
		set
		{
			PlayerPrefs.SetInt(Key_LevelCustoms, value);
		}
	}
}

/*
 * Persistent singleton that forwards ad requests to the Android bridge and turns the
 * comma-separated string callbacks back into events keyed by EventCode, each carrying a success
 * flag. Listeners register through EventDic, which creates the dictionary on first access;
 * AndroidCallBack dispatches into that same dictionary.
 */
using UnityEngine;
using System;

public class AndroidControl : MonoBehaviour {

    public static AndroidControl Instance;

    EventDictionary<EventCode, bool> mEventDic;//注册监听事件回调

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(this);
    }
    public void ShowAD(ADLocation adLocation)
    {
        Debug.LogError("ADLocation......"+ (int)adLocation);
        AndroidUtil.Instance._ShowAD((int)adLocation);
    }

    /// <summary>
    /// 安卓广告回调
    ///第一条回调标识ID, 第二条回调广告获取成功(1)失败(0)
    /// </summary>
    /// <param name="result"></param>
    public void AndroidCallBack(string result)
    {
        // The result is read as "id,flag", e.g. "2,1" gives id 2 and success true; any flag other
        // than "1" counts as failure, and a string without a second field throws.
        string[] text = result.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        int id = int.Parse(text[0]);
        bool isSuccess = text[1] =="1"? true:false;
        Debug.LogError("AndroidCallBack : id = " + id + " isSuccess = " + isSuccess);
        switch (id)
        {
            case 1:
                mEventDic.Execute(EventCode.Revive, isSuccess);
                break;
            case 2:
                mEventDic.Execute(EventCode.FreeJewel, isSuccess);
                break;
            case 3:
                mEventDic.Execute(EventCode.ShopFreeJewel, isSuccess);
                break;
            default:
                break;
        }
    }
    public EventDictionary<EventCode, bool> EventDic
    {
        get
        {
            if (mEventDic == null)
            {
                mEventDic = EventDictionary<EventCode, bool>.Create();
            }
            return mEventDic;
        }
    }
}

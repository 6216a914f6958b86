/*
 * Drives the home screen. Each time it is enabled it resets the player, camera and central pillar
 * for a fresh run, fills the jewel, record and sound labels, and shows the home banner ad. Buttons
 * switch UIManager windows or toggle sound. The free-jewel button shows a rewarded ad, and its
 * result comes back through FreeJewelCallBack, which is registered only while the window is
 * enabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
/********************************************************************
 *
 *  @FileName :   UIMainWindow
 *
 *  @Description :游戏主页
 *
 *  @Date : 2018-04-02
 *
 *  @Version : 1.0  
 *
 *******************************************************************/
public class UIMainWindow : MonoBehaviour
{
    #region Public_Variable

    #endregion


    #region Private_Variable
    [SerializeField]
    private Text jewelNum;
    [SerializeField]
    private Text levelHighest;
    [SerializeField]
    private Text endLessHighest;

    #endregion

    //声音按钮
    [Header("声音按钮")]
    public Image voiceImage;

    //声音_开
    [Header("图片_开")]
    public Sprite openSprite;

    //声音_关
    [Header("图片_关")]
    public Sprite closeSprite;


    #region Unity_Function
    private void OnEnable()
    {
        Init();

        //显示广告
        AndroidControl.Instance.ShowAD(ADLocation.MainWindowBanner);
        // Registered here and removed in OnDisable, so the free-jewel result is handled only while
        // this window is active.
        AndroidControl.Instance.EventDic.RegistEvent(EventCode.FreeJewel, FreeJewelCallBack);
    }
    private void OnDisable()
    {
        AndroidControl.Instance.EventDic.RemoveEvent(EventCode.FreeJewel, FreeJewelCallBack);
    }
    #endregion

    #region Private_Function
    private void Init()
    {
        // Saving runs before GetHistoryScore is read below, so the record label reflects what was
        // just saved.
        ScoreMgr.Instance.SaveHistoryScore();


        PlayerControl.Instance.isStartOrRevive = false;

        //最高纪录
        levelHighest.text = ScoreMgr.Instance.GetHistoryScore().ToString();
        //跟随人物
        PlayerControl.Instance.isFollowPlayer = true;
        CameraControl.instance.ChangeParent(PlayerControl.Instance.isFollowPlayer);


        PlayerControl.Instance.Inint();
        CenterPillar.Instance.Init();
        CenterPillar.Instance.isRotate = false;
        Refresh();
        // Resets the first-revive flag in PlayerPrefs to 0 each time the home screen opens.
        PlayerPrefs.SetInt(ConstantMgr.Key_FirstRevive, 0);


    }
    private void Refresh()
    {
        jewelNum.text = JewelMgr.Instance.GetJewel().ToString();

        bool isShow = SoundManager.Instance.GetCUrrentVoiceStatus();

        //改变声音按钮显示
        voiceImage.sprite = isShow ? openSprite : closeSprite;
    }
    #endregion

    #region Public_Function

    /// <summary>
    /// 关卡按钮
    /// </summary>
    public void Btn_OnLevelEnter()
    {
        UIManager.Instance.ChangeWindow(UIWindowID.GameWindow);
    }

    /// <summary>
    /// 无尽按钮
    /// </summary>
    public void Btn_OnEndlessEnter()
    {


    }

    /// <summary>
    /// 声音设置按钮
    /// </summary>
    public void Btn_OnVoiceSettingEnter()
    {
        SoundManager.Instance.SetVoiceStatus();
        // Refresh reads the voice status again after toggling, so the button sprite matches the
        // new state.
        Refresh();
    }

    /// <summary>
    /// 皮肤按钮
    /// </summary>
    public void Btn_OnSkinEnter()
    {
        //显示皮肤界面
        UIManager.Instance.ChangeWindow(UIWindowID.SkinWindow);
    }

    /// <summary>
    /// 排行榜
    /// </summary>
    public void Btn_OnRankingEnter()
    {

    }

    /// <summary>
    /// 免费钻石
    /// </summary>
    public void Btn_OnFreeJewelEnter()
    {
        AndroidControl.Instance.ShowAD(ADLocation.FreeJewel);
    }


    private void FreeJewelCallBack(bool isSuccess)
    {
        // A failed or skipped ad grants nothing.
        if (!isSuccess)
            return;
        Debug.LogError("免费钻石.....");
        //提示获得50钻石
        UIManager.Instance.ShowTip(ToolTipID.AwardJewel, Params.Factory.Create("50"));
        // The tip text and the amount added are both 50; change them together.
        JewelMgr.Instance.AddJewel(50);

        Refresh();
    }

    #endregion

}

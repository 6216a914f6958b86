/*
 * Fills the failure result screen when enabled: score, progress through the current level, current
 * and next level numbers, and a jewel reward derived from the score. It then shows the result ad,
 * and the restart button returns to the main window.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
/********************************************************************
 *
 *  @FileName :   UIResultWindow
 *
 *  @Description :失败结算画面
 *
 *  @Date : 2018-04-02
 *
 *  @Version : 1.0  
 *
 *******************************************************************/
public class UIResultWindow : MonoBehaviour
{
    #region Public_Variable

    #endregion

    #region Private_Variable
    [SerializeField]
    private Text currentScoreText;

    [SerializeField]
    private Image progressBar;

    [SerializeField]
    private Text curLevelText;

    [SerializeField]
    private Text nextLevelText;

    [SerializeField]
    private GameObject awardPre;
    //奖励钻石
    [SerializeField]
    private Text awardText;

    //当前关卡关数
    private int _levelCustoms;
    #endregion

    #region Unity_Function
    private void OnEnable()
    {
        _levelCustoms = ConstantMgr.Instance.LevelCustoms;
        Init();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    #endregion
    #region Private_Function
    private void Init()
    {
        currentScoreText.text = ScoreMgr.Instance.PlayerScore.ToString();

        // Progress is cleared obstacles over the pillar's ground count, e.g. 6 of 20 gives a fill
        // of 0.3.
        progressBar.fillAmount = (float)PlayerControl.Instance.barrierNum / (float)CenterPillar.Instance.groundNumber;

        curLevelText.text = _levelCustoms.ToString();
        nextLevelText.text = (_levelCustoms + 1).ToString();

        // The reward is computed by integer division, then minus one. Score 250 at level 5 gives
        // 250 / 50 - 1 = 4 jewels, while any score under 100 at that level gives 0 or less and no
        // reward.
        AwardForCurrentScore();
        AndroidControl.Instance.ShowAD(ADLocation.ResultWindow);
    }

    /// <summary>
    /// 根据当前分数获得钻石
    /// </summary>
    private void AwardForCurrentScore()
    {
        //钻石奖励  -- >数值设定
        int awardJewel = (ScoreMgr.Instance.PlayerScore / (_levelCustoms * 10) - 1);

        //判断是否达到奖励
        if (awardJewel <= 0)
            awardPre.SetActive(false);
        else
            awardPre.SetActive(true);

        // Only an award that the panel shows is added.
        awardText.text = "X " + awardJewel;
        if (awardJewel > 0)
            JewelMgr.Instance.AddJewel(awardJewel);
    }
    #endregion

    #region Public_Function
    //重新开始
    public void Btn_OnRestartClick()
    {
        UIManager.Instance.ChangeWindow(UIWindowID.MainWindow);
    }

    #endregion

}

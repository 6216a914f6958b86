/*
 * Fills the success screen when enabled with the score, a full progress bar, level numbers and a
 * jewel reward, and shows the success ad. The next-level button returns to the game window and
 * advances the pillar to the next level.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
/********************************************************************
 *
 *  @FileName :   UISuccessWindow
 *
 *  @Description :成功结算画面（每5关闯关成功显示画面）
 *  
 *
 *  @Date : 2018-04-02
 *
 *  @Version : 1.0  
 *
 *******************************************************************/
public class UISuccessWindow : MonoBehaviour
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

    //奖励钻石
    [SerializeField]
    private Text awardText;

    #endregion



    #region Unity_Function
    private void OnEnable()
    {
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
        int levelCustoms = ConstantMgr.Instance.LevelCustoms;

        currentScoreText.text = ScoreMgr.Instance.PlayerScore.ToString();

        progressBar.fillAmount = 1;

        curLevelText.text = levelCustoms.ToString();
        nextLevelText.text = (levelCustoms + 1).ToString();

        // The reward grows by one jewel every five levels: level 4 gives 4 / 5 + 1 = 1, and level
        // 12 gives 3. Because this is in Init, it is granted each time the window is enabled.
        awardText.text = "X " + (levelCustoms / 5 + 1);
        JewelMgr.Instance.AddJewel(levelCustoms / 5 + 1);
        AndroidControl.Instance.ShowAD(ADLocation.SuccessWindow);
    }
    #endregion

    #region Public_Function
    public void Btn_OnNextLevelClick()
    {
        UIManager.Instance.ChangeWindow(UIWindowID.GameWindow);
        CenterPillar.Instance.NextLevel();
    }

    #endregion
}

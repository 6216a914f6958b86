/*
 * Runs the revive offer after a death. On enable it shows the level, progress percentage and
 * score, starts a five-second countdown drawn on the revive ring, and registers for the revive ad
 * result. The revive button shows a rewarded ad; ReviveCallBack then revives the player and
 * returns to the game window, or on failure goes to the result window, as the exit button does.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIReviveWindow : MonoBehaviour {
    #region Public_Variable

    #endregion

    #region Private_Variable
    [SerializeField]
    private Image revive;
    [SerializeField]
    private Text leveltext;
    [SerializeField]
    private Text nextLeveltext;
    [SerializeField]
    private Text percent;
    [SerializeField]
    private Image degree;
    [SerializeField]
    private Text scoreCur;
    [SerializeField]
    private GameObject btn_Thanks;
    //计时准计时时间
    private float tempTime;
    //计时器
    private float timerClock = 5;
    #endregion

    #region UnityFunction
    private void OnEnable()
    {
        Init();

        //计时
        StartCoroutine(TimeCount());
        AndroidControl.Instance.EventDic.RegistEvent(EventCode.Revive, ReviveCallBack);
    }
    private void OnDisable()
    {
        AndroidControl.Instance.EventDic.RemoveEvent(EventCode.Revive, ReviveCallBack);
    }
    #endregion

    #region Private_Function

    /// <summary>
    /// Each frame the remaining time is divided by the starting time, so the ring drains from 1
    /// toward 0; after five seconds it is refilled and the thanks button appears. Disabling the
    /// object stops this coroutine, and OnEnable starts a new one.
    /// </summary>
    private IEnumerator TimeCount()
    {
        while (timerClock > 0)
        {
            yield return null;
            timerClock -= Time.deltaTime;
            revive.fillAmount = timerClock / tempTime;
        }

        if (timerClock <= 0)
        {
            revive.fillAmount = 1;
            btn_Thanks.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void Init()
    {
        revive.fillAmount = 1;
        // The timer is reset before tempTime copies it, so every opening counts down from 5 again.
        timerClock = 5;
        tempTime = timerClock;
        leveltext.text = ConstantMgr.Instance.LevelCustoms.ToString();
        nextLeveltext.text = (ConstantMgr.Instance.LevelCustoms + 1).ToString();
        degree.fillAmount = (float)PlayerControl.Instance.barrierNum / (float)CenterPillar.Instance.groundNumber;
        // The percentage is truncated, not rounded: a fill of 0.679 shows as 67%.
        percent.text = ((int)(degree.fillAmount * 100)).ToString() + "%";
        scoreCur.text = ScoreMgr.Instance.PlayerScore.ToString();
        btn_Thanks.SetActive(false);


    }

    #endregion
    #region Publoc_Function
    /// <summary>
    /// 复活
    /// </summary>
    public void Btn_Revive()
    {
        AndroidControl.Instance.ShowAD(ADLocation.Revive);
    }

    /// <summary>
    /// 继续
    /// </summary>
    public void Btn_Continue()
    {
    }

    public void Btn_Exit()
    {
        UIManager.Instance.ChangeWindow(UIWindowID.ResultWindow);
    }

    private void ReviveCallBack(bool isSuccess)
    {
        if (isSuccess)
        {
            //复活
            PlayerControl.Instance.Revive();
            UIManager.Instance.ChangeWindow(UIWindowID.GameWindow);
        }

        else
        {
            UIManager.Instance.ChangeWindow(UIWindowID.ResultWindow);
        }
    }
    #endregion
}

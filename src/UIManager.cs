/*
 * Central window switcher. The Inspector arrays of windows, tips and dialogs are indexed into
 * dictionaries by each item's own ID field, and other screens then show a window, tip or dialog by
 * ID. Indexing happens in Init, which the Start coroutine runs. Until Start has run the
 * dictionaries are empty, so ChangeWindow does nothing and ShowTip or ShowDlg throw
 * KeyNotFoundException. Instance is set in Awake to the last UIManager awakened.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/********************************************************************
 *
 *  @FileName :   UIManager
 *
 *  @Description :UI管理器
 *
 *  @Date : 2018-02-06
 *
 *  @Version : 1.0  
 *
 *******************************************************************/
public class UIManager : MonoBehaviour
{
    #region Public_Variable

    [Header("Window")]
    public UIWindow[] uiWindow;
    [Header("tip列表")]
    public UIToolTip[] uiTips;
    [Header("dlg列表")]
    public UIDlg[] uiDlgs;
    #endregion



    #region Private_Variable

    //字典对应Window列表 
    private Dictionary<UIWindowID, UIWindow> _dicWindow = new Dictionary<UIWindowID, UIWindow>();
    //字典对应tip列表
    private Dictionary<ToolTipID, UIToolTip> _dicTip = new Dictionary<ToolTipID, UIToolTip>();
    //字典对应dlg列表
    private Dictionary<UIDlgId, UIDlg> _dicDlg = new Dictionary<UIDlgId, UIDlg>();

    #endregion

    #region Ungity_Function
    public static UIManager Instance;
    private void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {
        StartCoroutine("UpdateWindow");
    }

    // Update is called once per frame
    void Update()
    {

    }

    #endregion
    #region Private_Function
    /// <summary>
    /// UIWindow的控制
    /// </summary>
    /// <returns></returns>
    IEnumerator UpdateWindow()
    {


        Init();
        yield return new WaitForSeconds(0.1f);

    }

    /// <summary>
    /// 控件初始化
    /// </summary>
    public void Init()
    {
        //UIWindow列表初始化
        for (int i = 0; i < uiWindow.Length; i++)
        {
            UIWindow temp = null;
            temp = uiWindow[i];
            UIWindowID id = temp.windowID;
            // TryGetValue only tests for the key here. When two windows share an ID, the first in
            // the array is kept and later ones are ignored; the tip and dialog loops follow the
            // same rule.
            if (!_dicWindow.TryGetValue(id, out temp))
            {
                _dicWindow[id] = uiWindow[i];
            }
        }

        //UITip列表初始化
        for (int i = 0; i < uiTips.Length; i++)
        {
            UIToolTip temp = null;
            temp = uiTips[i];
            ToolTipID id = temp.tip;
            if (!_dicTip.TryGetValue(id, out temp))
            {
                _dicTip[id] = uiTips[i];
            }
        }

        //UIDlg列表初始化
        for (int i = 0; i < uiDlgs.Length; i++)
        {
            UIDlg temp = null;
            temp = uiDlgs[i];

            UIDlgId id = temp.dlg;

            if (!_dicDlg.TryGetValue(id, out temp))
            {
                _dicDlg[id] = uiDlgs[i];
            }
        }
    }

    public void ChangeWindow(UIWindowID id)
    {
        // Every registered window other than id is hidden, so at most one window stays shown; an
        // id with no entry hides all of them.
        foreach (UIWindowID windows in _dicWindow.Keys)
        {
            if (windows == id)
            {
                _dicWindow[windows].Show();
            }
            else
            {
                _dicWindow[windows].Hide();
            }
        }
    }

    public void ShowTip(ToolTipID id, Params.Params p = null)
    {
        _dicTip[id].Show();
        // Parameters are set after Show is called; p may be null, as the shop passes for the
        // not-enough-jewels tip.
        _dicTip[id].GetComponent<UIToolTip>().SetParam(p);

    }

    public void ShowDlg(UIDlgId id)
    {
        _dicDlg[id].Show();
    }
    #endregion
}

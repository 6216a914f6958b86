/*
 * Runs the skin shop. On Awake it builds one scroll page and one page-indicator dot per skin
 * group, and the selected page decides the lottery price. Spending jewels plays a selection
 * animation on the current page; the chosen skin is then bought, or refunded as jewels if already
 * owned, and kept for SwitchLotterySkin. The window listens for skin-switch refreshes, page
 * changes and the shop free-jewel ad result only between OnEnable and OnDisable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UISkinWindow : MonoBehaviour
{
    #region Public_Variable

    //父物体
    public RectTransform content;

    //单个皮肤是b预制体
    public SkinScrollView scrollView;
    [SerializeField]
    private GameObject skinPage;

    /// <summary>
    /// 分页导航生成都西南
    /// </summary>
    [Header("页码容器")]
    public GameObject selectGrounp;
    [Header("页码预设")]
    public GameObject selectPrefab;
    [Header("空页码Icon")]
    public Sprite slectIcon;
    [Header("选中页码")]
    public Sprite slectedIcon;
    [Header("左边按钮")]
    public GameObject LeftBtn;
    [Header("右边按钮")]
    public GameObject RightBtn;
    [Header("抽奖价格Text")]
    public Text priceText;
    private int price;
    [Header("总钻石Text")]
    public Text jewelText;
    //是否是创建的UI
    private bool isCreat;
    //连点防止BUG
    private bool isRangeEnter;

    public List<Image> sprites = new List<Image>();
    #endregion



    #region Private_Variable
    //着哪套皮肤
    private List<SkinPage> skinPages = new List<SkinPage>();

    public static UISkinWindow Instance;

    //抽奖皮肤索引
    private SkinIndex lotteryIndex;


    #endregion


    #region UnityFunction
    private void Awake()
    {
        Instance = this;
        // Pages are built once in Awake rather than in OnEnable, so reopening the shop reuses
        // them.
        InitPageInfo();
    }
    private void OnEnable()
    {
        SkinMgr.Instance.RefreshSwitchSkinEvent += RefreshSwitchSkin;

        scrollView.OnPageChanged += OnPageChanged;
        // Called directly with page 0, so the price and indicator dots are set before any scroll
        // event arrives.
        OnPageChanged(0);

        Refresh();

        AndroidControl.Instance.EventDic.RegistEvent(EventCode.ShopFreeJewel, FreeJewelCallBack);

        //隐藏除了标题的banner
        AndroidUtil.Instance.HideAD(1);

    }
    private void OnDisable()
    {
        //注销事件
        SkinMgr.Instance.RefreshSwitchSkinEvent -= RefreshSwitchSkin;
        scrollView.OnPageChanged -= OnPageChanged;
        AndroidControl.Instance.EventDic.RemoveEvent(EventCode.ShopFreeJewel, FreeJewelCallBack);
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

    #region Publoc_Function
    /// <summary>
    /// 刷新界面
    /// </summary>
    public void InitPageInfo()
    {
        if (isCreat)
            return;

        //生成皮肤UI
        int skinTypeNum = SkinMgr.Instance.GetSkinTypeNum();
        // Skin groups are numbered from 1, hence GetSkinGroupInfo(i + 1) for loop index i. The
        // page and its dot are added at the same index, so skinPages[n] and sprites[n] both belong
        // to group n + 1.
        for (int i = 0; i < skinTypeNum; i++)
        {
            //预制体
            GameObject go = Instantiate(skinPage);
            go.transform.SetParent(content);
            go.SetActive(true);
            go.transform.localScale = Vector3.one;


            go.GetComponent<SkinPage>().InitPageItem(SkinMgr.Instance.GetSkinGroupInfo(i + 1));

            skinPages.Add(go.GetComponent<SkinPage>());

            //创建页码导航点
            GameObject select = Instantiate(selectPrefab);
            select.transform.SetParent(selectGrounp.transform);
            select.transform.localScale = Vector3.one;
            select.SetActive(true);
            sprites.Add(select.GetComponent<Image>());
        }
        Debug.LogError("skinPage  " + skinPage.GetComponent<RectTransform>().sizeDelta);
        Vector2 skinSize = skinPage.GetComponent<RectTransform>().sizeDelta;

        // The content is as wide as all pages side by side: three pages of 600 by 800 give 1800 by
        // 800. The prefab's own size is used, not the size of the instances.
        content.sizeDelta = new Vector2(skinSize.x * skinTypeNum, skinSize.y);

        scrollView.ResetPos(skinTypeNum);
        scrollView.pageTo(0);
    }

    private void Refresh()
    {
        //显示钻石
        jewelText.text = JewelMgr.Instance.GetJewel().ToString();
    }

    private void OnPageChanged(int index)
    {
        if (sprites == null)
            return;
        // The page price is the num of the group's first item; index 2 reads group 3.
        List<SkinItemInfo> skinItems = SkinMgr.Instance.GetSkinGroupInfo(index + 1);
        priceText.text = skinItems[0].num.ToString();
        price = skinItems[0].num;
        for (int i = 0; i < sprites.Count; i++)
        {
            // Only the dot at index gets the selected sprite; all others are reset to the empty
            // icon.
            sprites[i].sprite = i == index ? slectedIcon : slectIcon;
        }
    }

    /// <summary>
    /// 抽奖按钮（抽奖）
    /// </summary>
    public void Btn_OnSpendClick()
    {
        //添加抽奖逻辑
        if (isRangeEnter)
        {
            return;
        }
        // RangeWait releases the lock after three seconds whether or not the purchase succeeds, so
        // repeat taps during that time are ignored.
        isRangeEnter = true;

        ExpendMgr.Instance.Buy(price, (isSuccess) =>
            {
                if (isSuccess)
                {
                    SkinIndex skinIndex;
                    // The current page index is zero-based, while the group number passed is
                    // one-based. The animation picks the skin, and its completion callback does
                    // the buying.
                    skinPages[scrollView.GetCurrentPageIndex].PlaySelectAnimation(scrollView.GetCurrentPageIndex + 1, out skinIndex,
                        (SkinIndex si) =>
                        {
                            Debug.LogError("selectedSpend  +++ " + si.type + "index  " + si.index);
                            var mgr = StartGame.Instance;
                            var sp = mgr._skinImageConfig.GetSkinIocn(mgr._skinConfig.GetSkinInfo(si).iconName);
                            // If the drawn skin is already owned, its backJewel value is refunded
                            // and shown as a tip; otherwise the Buy tip shows the skin's icon.
                            SkinMgr.Instance.BuySkin(si, (isOwn) =>
                                {
                                    if (isOwn)
                                    {
                                        //1、返回金币
                                        int backJewel = mgr._skinConfig.GetSkinInfo(si).backJewel;
                                        UIManager.Instance.ShowTip(ToolTipID.BackJewel, Params.Factory.Create(backJewel.ToString()));
                                        JewelMgr.Instance.AddJewel(backJewel);

                                        Debug.LogError("已经拥有，返回金币::" + mgr._skinConfig.GetSkinInfo(si).backJewel);
                                    }
                                    else
                                    {

                                        //2、购买皮肤
                                        UIManager.Instance.ShowTip(ToolTipID.Buy, Params.Factory.Create(sp));
                                    }
                                });
                            Refresh();
                            // Remembered so SwitchLotterySkin can equip the skin drawn most
                            // recently.
                            lotteryIndex = si;
                        });

                    // Updates the jewel label right after the spend, before the animation
                    // finishes; the animation callback refreshes it again after any refund.
                    Refresh();
                }
                else
                {
                    //提示至少需要多少钻石
                    Debug.LogError("钻石不够");
                    UIManager.Instance.ShowTip(ToolTipID.JewelUnenough, null);
                }

            });
        // Runs on UIManager, so closing the shop does not stop the timer and leave the button locked.
        UIManager.Instance.StartCoroutine(RangeWait());
    }

    IEnumerator RangeWait()
    {
        yield return new WaitForSeconds(3);
        isRangeEnter = false;
    }

    /// <summary>
    /// 切换皮肤（切换）
    /// </summary>
    public void SwitchLotterySkin()
    {
        SkinMgr.Instance.SwitchSkin(lotteryIndex);
    }

    //设置切换的皮肤
    public void RefreshSwitchSkin()
    {
        // Every page redraws its items, then the material is set from SkinMgr's current skin
        // index.
        foreach (var item in skinPages)
        {
            item.Refresh();
        }

        //换色
        SkinSys.Instance.SetSkinMaterial(SkinMgr.Instance.CurSkinIndex);
    }

    //退出回到主界面
    public void Btn_OnExitClick()
    {
        UIManager.Instance.ChangeWindow(UIWindowID.MainWindow);
    }

    //免费钻石
    public void Btn_OnFreeJewelClick()
    {
        AndroidControl.Instance.ShowAD(ADLocation.ShopFreeJewel);
    }

    private void FreeJewelCallBack(bool isSuccess)
    {
        if (!isSuccess)
            return;
        Debug.LogError("商城按钮免费钻石.....");
        //提示获得钻石
        UIManager.Instance.ShowTip(ToolTipID.AwardJewel, Params.Factory.Create("50"));
        // The same fixed 50-jewel grant and tip as the main window's free-jewel reward.
        JewelMgr.Instance.AddJewel(50);

        Refresh();
    }

    #endregion
}

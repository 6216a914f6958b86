/*
 * Tooltip panel for a drawn skin: while enabled it listens to the sibling UIToolTip's parameter
 * changes and shows the parameter's sprite. Use equips the lottery skin through UISkinWindow, exit
 * only refreshes it, and both close the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Params;

public class TipPanel : MonoBehaviour
{
    [Header("获得皮肤图片")]
    public Image skinSprite;

    UIToolTip tip;

    void Awake()
    {
        tip = GetComponent<UIToolTip>();
    }

    void OnEnable()
    {
        tip.onParamChange += cb_updateParam;
    }

    void OnDisable()
    {
        tip.onParamChange -= cb_updateParam;
    }


    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void UpDataInfo(Params.Params param)
    {
        // A null parameter keeps the previous sprite.
        if (param != null)
        {
            skinSprite.sprite = param.GetSprite();
        }
    }

    void cb_updateParam(Params.Params p)
    {
        UpDataInfo(p);
    }

    public void Btn_OnUseClick()
    {
        UISkinWindow.Instance.SwitchLotterySkin();

        gameObject.SetActive(false);
    }

    public void Btn_OnExitClick()
    {

        UISkinWindow.Instance.RefreshSwitchSkin();
        gameObject.SetActive(false);
    }
}

/*
 * One cell of a skin page: InitItem binds it to a skin entry and its page, sets the icon and draws
 * its state, and afterwards it redraws on the page's RefreshEvent. A click equips the skin only
 * when it is owned.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinItem : MonoBehaviour {

    [Header("皮肤Icon")]
    public Image skinIcon;

    [Header("闪耀image")]
    public GameObject bilkImage;

    [Header("选中图标")]
    public GameObject selecedImahe;

    [Header("遮罩")]
    public GameObject maskImage;


    public SkinItemInfo itemInfo;
    private SkinIndex sIndex;

    [HideInInspector]
    public SkinPage skinPage;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
    }

    /// <summary>
    /// Subscribes through skinPage, so InitItem must have run before the object is enabled.
    /// </summary>
    void OnEnable(){
        skinPage.RefreshEvent += OnRefresh;
    }

    void OnDisable(){
        skinPage.RefreshEvent -= OnRefresh;
    }

    public void  InitItem(SkinItemInfo info, SkinPage sp){
        skinPage = sp;

        sIndex = new SkinIndex(info.skinType, info.index);
        itemInfo = info;
        skinIcon.sprite = StartGame.Instance._skinImageConfig.GetSkinIocn(info.iconName);
        OnRefresh();
    }

    /// <summary>
    /// Only hides overlays: an owned skin loses its mask and selection mark, and the current skin
    /// loses the mask and shows the mark; the shine is hidden every time.
    /// </summary>
    void OnRefresh(){
        bilkImage.SetActive(false);
        SkinIndex i = SkinMgr.Instance.CurSkinIndex;

        if (SkinMgr.Instance.isOwnSkin(sIndex)){
            maskImage.SetActive(false);
            selecedImahe.SetActive(false);
       }

       if (i.type == sIndex.type && i.index == sIndex.index){
            maskImage.SetActive(false);
            selecedImahe.SetActive(true);
        }
    }

    public void ClickSelect(){
        if (SkinMgr.Instance.isOwnSkin(sIndex)){
            SkinMgr.Instance.SwitchSkin(sIndex);
        }
    }
}

/*
 * Skin reward popup: each enable picks the sprite and skin index by current level, and the buttons
 * either equip and own that skin or only own it, then close.
 */
using UnityEngine;
using UnityEngine.UI;

public class AwardSkin : MonoBehaviour {

	public Image skinSprite;

	public Sprite[] sprites;
	private SkinIndex lotteryIndex;

	/// <summary>
	/// Level 10 gets the second sprite and index (3,1); any other level keeps the first sprite and
	/// (4,5).
	/// </summary>
	void OnEnable(){
		skinSprite.sprite = sprites[0];
		 lotteryIndex = new SkinIndex(4,5);
		if ( ConstantMgr.Instance.LevelCustoms == 10){
			skinSprite.sprite = sprites[1];
		     lotteryIndex = new SkinIndex(3,1);
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Btn_OnUseClick(){
        SkinMgr.Instance.SwitchSkin(lotteryIndex);
        SkinMgr.Instance.AddSkin(lotteryIndex);
        gameObject.SetActive(false);
	}

	public void Btn_OnExitCLick(){
        SkinMgr.Instance.AddSkin(lotteryIndex);
        gameObject.SetActive(false);
	}
}

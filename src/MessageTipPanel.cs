/*
 * Tooltip panel for returned jewels: while enabled it listens to the sibling UIToolTip's parameter
 * changes and writes "X " plus the parameter's string; the sure button closes it.
 */
using UnityEngine;
using UnityEngine.UI;
using Params;

public class MessageTipPanel : MonoBehaviour {


    [Header("返还钻石数量")]
	public Text jewelText;

	UIToolTip tip;

	void Awake(){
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
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void cb_updateParam(Params.Params p)
    {
        UpDataInfo(p);
	}

	private void UpDataInfo(Params.Params param){
		// A null parameter leaves the text as it was.
		if (param != null){
			jewelText.text = "X "+ param.GetString();
		}
	}

	public void Btn_OnSureClick(){
		gameObject.SetActive(false);
	}
}

using UnityEngine;
using UnityEngine.UI;
using Params;

/// <summary>
/// Popup that only closes itself on confirm.
/// </summary>
public class JewelUnenough : MonoBehaviour {

  
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Btn_OnSureClick(){
		gameObject.SetActive(false);
	}
}

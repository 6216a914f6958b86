using UnityEngine;

public class UIExitGame : MonoBehaviour {


    /// <summary>
    /// Shows an ad each time the exit prompt opens.
    /// </summary>
    void OnEnable(){
        AndroidControl.Instance.ShowAD(ADLocation.ExitGame);
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Application.Quit has no effect in the editor, so only the log shows there.
    /// </summary>
    public void Btn_OnSureExit(){
        Application.Quit();
        Debug.LogError("确定退出........");

    }

    public void Btn_OnCancelExit(){
        gameObject.SetActive(false);
    }

}

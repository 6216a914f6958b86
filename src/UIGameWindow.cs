/*
 * In-game HUD: each enable hides the next-level marker, starts the pillar rotating, shows the best
 * score and requests the banner ad; every frame it rewrites the level, score and progress display.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGameWindow : MonoBehaviour {

    [SerializeField]
    private GameObject centerPillar;

    [SerializeField]
    private Text CurLevel;

    [SerializeField]
    private Text NextLevel;

    [SerializeField]
    private Text scoreCur;

    [SerializeField]
    private Text highest;

    [SerializeField]
    private Image progressBar;

    [SerializeField]
    private GameObject nextImage;

    void OnEnable(){
        Init();

    }


    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
         UpdateText();
    }

    void UpdateText(){
        CurLevel.text = ConstantMgr.Instance.LevelCustoms.ToString();
        NextLevel.text = (ConstantMgr.Instance.LevelCustoms + 1).ToString();
        scoreCur.text = ScoreMgr.Instance.PlayerScore.ToString();

        // Progress is barriers passed over the pillar's ground count, e.g. 6 of 12 gives 0.5;
        // fillAmount is clamped to 1, so the marker shows once all are passed.
        progressBar.fillAmount = (float)PlayerControl.Instance.barrierNum / (float)CenterPillar.Instance.groundNumber;
        if (progressBar.fillAmount == 1){
            nextImage.SetActive(true);
        }
        else{
            nextImage.SetActive(false);
        }
    }

    void Init(){
        nextImage.SetActive(false);
        CenterPillar.Instance.isRotate = true;
        highest.text = "最好成绩 " + ScoreMgr.Instance.GetHistoryScore().ToString();
        AndroidControl.Instance.ShowAD(ADLocation.GameWindowBanner);

    }


}

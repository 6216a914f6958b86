/*
 * Bootstrap component: Awake publishes the singleton, OnEnable seeds first-run defaults, and Start
 * loads data one step per frame before showing the start object and main window. Other managers
 * read its config assets through Instance, and SkinMgr reads isFirstEnterGame, so FirstIntoGame
 * has to run before LoadSkinStatus, which the OnEnable-then-Start order gives.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StartGame : MonoBehaviour {
      
    [SerializeField]
    private GameObject startObj;

    [SerializeField]
    private GameObject mainWindow;

    [Header("皮肤info")]
    public SkinConfig _skinConfig;

    [Header("皮肤Icon")]
    public SkinImageConfig _skinImageConfig;

    [Header("皮肤材质")]
    public SkinMaterialListConfig _skinMaterialListConfig;

    public static bool isFirstEnterGame;

    public static StartGame Instance;

    public static bool isCurrentFirstTime = true;

    void Awake(){
        Instance = this;
    }

    void OnEnable(){
        FirstIntoGame();
    }
    
    IEnumerator Start(){
        yield return StartCoroutine(LoadingData());
    }


    IEnumerator LoadingData(){
        yield return null;
        JewelMgr.Instance.Init();
        yield return null;
        _skinImageConfig.Deserialize();
        yield return null;
        SkinMgr.Instance.LoadSkinStatus();
        yield return null;
        _skinMaterialListConfig.Deserialize();
        yield return null;
        startObj.SetActive(true);
        // WaitForSeconds(0f) still resumes on a later frame, so the main window appears a frame
        // after the start object.
        yield return new WaitForSeconds(0f);
        mainWindow.SetActive(true);
    }

	// Update is called once per frame
	void Update () {
	
	}

    private void FirstIntoGame(){
        // FirstGame 0 marks a first launch; setting it to 1 sends later launches to the else
        // branch. First launch also resets the level to 1, adds 0 jewels and zeroes the material
        // count and play counter.
        if (ConstantMgr.Instance.FirstGame == 0){
            Debug.LogError("第一次进入游戏..............");

            ConstantMgr.Instance.FirstGame = 1;

            ConstantMgr.Instance.LevelCustoms = 1 ;

            JewelMgr.Instance.AddJewel(0);

            PlayerPrefs.SetInt(SceneMatrialSetting.Key_MaterialCount, 0);

            PlayerPrefs.SetInt(ConstantMgr.Key_PlayGameTimes,0);


            isFirstEnterGame = true;
        }
        else{

            isFirstEnterGame = false;
        }

       
    }

    void OnDisable(){
        startObj.SetActive(false);
        mainWindow.SetActive(false);
    }
}

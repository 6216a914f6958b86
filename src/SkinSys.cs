/*
 * Scene singleton that paints the player ball: SetSkinMaterial looks up a skin's material name in
 * the skin config and puts the matching material from the list on playerBody. Its Awake reads
 * StartGame.Instance, which must already be set.
 */
using UnityEngine;

public class SkinSys : MonoBehaviour {

	public static SkinSys Instance;

    [Header("小球Body")]
    public MeshRenderer playerBody;

    public SkinMaterialListConfig skinMaterialListConfig;

	private SkinMaterialListConfig _skinMaterialList;


    private SkinConfig _skinConfig;

    void Awake(){
		Instance = this;

		_skinMaterialList = StartGame.Instance._skinMaterialListConfig;
		_skinConfig = StartGame.Instance._skinConfig;
	}

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

    public void SetSkinMaterial(SkinIndex index){
        Material mt = _skinMaterialList.GetMaterialIocn(_skinConfig.GetSkinInfo(index).meterialName);
		    playerBody.material = mt;

    }


}

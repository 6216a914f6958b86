/*
 * SceneMaterial groups one visual theme: a skybox plus colours. SceneMatrialSetting holds the list
 * of themes and, on request, picks a random one that differs from the saved index, saves it under
 * Key_MaterialCount and applies its skybox; CenterPillar uses the returned index for its colours.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class SceneMaterial
{
    [Header("天空盒材质")] public Material skyBoxMaterial;
    [Header("底盘颜色")] public Color chassisColor;
    [Header("障碍物颜色")] public Color barrierColor;
    [Header("底部颜色")] public Color bottomColor;
    [Header("背景粒子颜色")] public Color bgParticleColor;


}
public class SceneMatrialSetting : MonoBehaviour
{
    public static SceneMatrialSetting Instance;
    public Skybox cameraSkyBox;
    public ParticleSystem bgParticle;

    public List<SceneMaterial> sm = new List<SceneMaterial>();
    public static string Key_MaterialCount = "KeyMaterialCount";
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {

    }


    void Update()
    {

    }

	public int SceneMaterialSet ()
	{
        List<Color> result = new List<Color>();
        // A repeat of the saved index is bumped by one with wrap-around; e.g. with 3 themes, a
        // roll of 2 against a saved 2 becomes 0.
        int materialCount = UnityEngine.Random.Range(0, sm.Count);
        if(materialCount == PlayerPrefs.GetInt(Key_MaterialCount))
        {
            materialCount += 1;
            if (materialCount == sm.Count)
            {
                materialCount = 0;
            }
        }
        PlayerPrefs.SetInt(Key_MaterialCount, materialCount);
        cameraSkyBox.material = sm[materialCount].skyBoxMaterial;
		return materialCount;
	}
}

/*
 * Builds and spins the central pillar of a level. Init picks the colour set, maps the saved level
 * number onto the level assets, and rebuilds one trigger object per floor, each filled with pieces
 * parsed from that floor's LevelItemInfo_1 strings. Dragging the mouse rotates the pillar while
 * isRotate is set. NextLevel advances the level and calls Init again; OnRivive rebuilds the floor
 * the player is on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class CenterPillar : MonoBehaviour
{
    [Header("相对高度")] public float localHight;
    [Header("旋转速度")] public float RotateSpeed = 0.1f;
    [Header("柱子上底板个数")] public int groundNumber = 22;
    [Header("底盘之间的间距")] [Range(2, 5)] public float interval = 4;
    [Header("当前关卡")] public int currentLevel = 1;
    [Header("每过一层的触发器")] public GameObject groundTrigger;
    [Header("关卡总表")] public LevelConfig levelConfig;
    /// <summary>
    /// Init can produce a currentLevel up to loopNum + maxNumberLoopLevel - 1 (29 with the
    /// defaults), and this array is read at currentLevel - 1.
    /// </summary>
    [Header("关卡")] public LevelConfig_1[] _LevelConfig_1;
    [Header("可碰撞底盘")] public GameObject[] chassisPrefabs;
    [Header("扇形障碍物")] public GameObject[] sectorPrefabs;
    [Header("条状障碍物")] public GameObject boxPrefabs;
    [Header("地刺障碍物")] public GameObject[] spinePrefabs;
    [Header("转动状态")] public bool isRotate;
    /// <summary>
    /// Set from each sector's third field while parsing, and read by the OnEnable of the
    /// BarrierRotate created right after.
    /// </summary>
    [Header("障碍物旋转角度")] public float barrierRotate;
    public Skybox skyCamera;

    public static CenterPillar Instance;
    Vector2 inputPosition;
    float offset;
    int materialCount;
    int colorNumber;
    private int maxNumberLoopLevel = 20;
    private int loopNum = 10;

    void Awake()
    {
        Instance = this;
    }
    void OnEnable()
    {

    }


    void Update()
    {
        RotatePillar();
    }
    public void Init()
    {
		// Starts from the saved material index; it changes only when the play counter below rolls
		// over.
		materialCount = PlayerPrefs.GetInt (SceneMatrialSetting.Key_MaterialCount);
        transform.localEulerAngles = Vector3.up*10;
        ClearAll();
        PlayerControl.Instance.extraAddScore = -1;
        // Every third Init, counted across runs, picks a new colour set and saves the counter as
        // 0; e.g. a stored 2 becomes 3, triggers the change, and 0 is saved.
        int playTimes = PlayerPrefs.GetInt(ConstantMgr.Key_PlayGameTimes);
        ++playTimes;
        //当游戏次数达到3，更新场景
        if (playTimes >= 3)
        {
            playTimes = 0;
			materialCount = SceneMatrialSetting.Instance.SceneMaterialSet ();
        }
        PlayerPrefs.SetInt(ConstantMgr.Key_PlayGameTimes, playTimes);

        int level = ConstantMgr.Instance.LevelCustoms;
        // Levels past 20 replay the range 10 to 29: level 21 maps to 10 + 1 = 11, level 39 to 29,
        // and level 40 to 10.
        if (level> maxNumberLoopLevel)
        {
            level = loopNum + level % maxNumberLoopLevel;
        }
        currentLevel = level;
        if (transform.childCount != 0)
        {
            for (int j = transform.childCount - 1; j >= 0; j--)
            {
                Destroy(transform.GetChild(j).gameObject);
            }
        }
        groundNumber = _LevelConfig_1[currentLevel - 1].GetCount();
        for (int ground = 0; ground < (groundNumber); ground++)
        {
            GameObject tempTrigger = Instantiate(groundTrigger);
            tempTrigger.transform.parent = transform;
            // Each floor trigger sits interval * 0.001 below the previous one in local space, e.g.
            // 0.004 per floor at interval 4.
            tempTrigger.transform.localPosition = Vector3.down * ground * interval * 0.001f;
            ParseLevelAsset(ground, tempTrigger);
        }

    }

    void ClearAll()
    {
        for (int j = transform.childCount - 1; j >= 0; j--)
        {
            Destroy(transform.GetChild(j).gameObject);
        }
    }

    /// <summary>
    /// Fields use "NULL" for none. Boxes are comma lists of angles, sectors are comma lists of
    /// prefab-angle-limit triples, and spines are prefab-angle pairs, with prefab numbers counted
    /// from 1; e.g. sector "2-90-30" places sectorPrefabs[1] at 90 degrees with a swing limit of
    /// 30.
    /// </summary>
    void ParseLevelAsset(int index, GameObject ground)
    {
        LevelItemInfo_1 levelItem = _LevelConfig_1[currentLevel - 1].GetLevelInfo(index);

        string chassis = levelItem.chassis;

        Create_ResetPos(chassisPrefabs[int.Parse(chassis) - 1], ground, 0, false);

        string box = levelItem.box;
        if (box != "NULL")
        {
            string[] boxs = box.Split(',');
            for (int i = 0; i < boxs.Length; i++)
            {
                Create_ResetPos(boxPrefabs, ground, float.Parse(boxs[i]), false);

            }
        }

        string sector = levelItem.sector;
        if (sector != "NULL")
        {
            string[] sectors = sector.Split(',');
            for (int i = 0; i < sectors.Length; i++)
            {
                string[] str = sectors[i].Split('-');
                bool isRotate = false;
                if (str[2] == "0")
                {
                    isRotate = false;
                }
                else
                {
                    isRotate = true;
                }
                // This must be set before Create_ResetPos, because the BarrierRotate it adds reads
                // the value in OnEnable as soon as it is attached.
                barrierRotate = float.Parse(str[2]);
                Create_ResetPos(sectorPrefabs[int.Parse(str[0]) - 1], ground, float.Parse(str[1]), isRotate);

            }
        }
        string spine = levelItem.spine;
        if (spine != "NULL")
        {
            string[] spines = spine.Split(',');
            for (int i = 0; i < spines.Length; i++)
            {
                string[] str = spines[i].Split('-');

                Create_ResetPos(spinePrefabs[int.Parse(str[0]) - 1], ground, float.Parse(str[1]), false);

            }
        }
        // The floor's own rotation is applied after its children are placed, so every piece turns
        // with it by levelItem.rotate degrees.
        ground.transform.localEulerAngles = Vector3.up * float.Parse(levelItem.rotate);

    }

    private void Create_ResetPos(GameObject pre, GameObject par, float rotate, bool isRotate)
    {
        GameObject go = Instantiate(pre);
        go.transform.parent = par.transform;
        go.transform.localPosition = Vector3.up * localHight;
        go.transform.localEulerAngles = Vector3.up * rotate;
        if (isRotate)
        {
            go.AddComponent<BarrierRotate>().enabled = true;
        }
        ChassisColorInit(go);
    }

    void RotatePillar()
    {
        if (Input.GetMouseButtonDown(0))
        {
            inputPosition = Input.mousePosition;
            StartCoroutine(PillarRotate());
        }
    }

    /// <summary>
    /// Horizontal mouse movement since the last step turns the pillar; e.g. a 20-pixel move with
    /// RotateSpeed 0.1 rotates it 2 degrees about -Y. The loop ends on release or when isRotate is
    /// cleared.
    /// </summary>
    IEnumerator PillarRotate()
    {
        while (Input.GetMouseButton(0) && isRotate)
        {

            Vector2 mousePos = Input.mousePosition;
            offset = mousePos.x - inputPosition.x;
            inputPosition = Input.mousePosition;
            transform.Rotate(Vector3.down * offset * RotateSpeed);
            yield return new WaitForSeconds(0f);
        }
    }

    /// <summary>
    /// The first child's tag picks the colour: "chassis" tints every child with chassisColor,
    /// "barrier" tints only the first child with barrierColor, and any other tag tints every child
    /// with bottomColor.
    /// </summary>
    void ChassisColorInit(GameObject chassis)
    {
        if (chassis.transform.GetChild(0).tag == "chassis")
        {

            for (int i = 0; i < chassis.transform.childCount; i++)
            {
                chassis.transform.GetChild(i).GetComponent<MeshRenderer>().material.color = SceneMatrialSetting.Instance.sm[materialCount].chassisColor;
            }
        }
        else if (chassis.transform.GetChild(0).tag == "barrier")
        {
            chassis.transform.GetChild(0).GetComponent<MeshRenderer>().material.color = SceneMatrialSetting.Instance.sm[materialCount].barrierColor;
        }
        else
        {
            for (int i = 0; i < chassis.transform.childCount; i++)
            {
                chassis.transform.GetChild(i).GetComponent<MeshRenderer>().material.color = SceneMatrialSetting.Instance.sm[materialCount].bottomColor;
            }
        }

    }
    /// <summary>
    /// The pass flag and the saved level counter are updated before Init rebuilds from
    /// ConstantMgr.LevelCustoms, and the player is reset only after the new pillar exists.
    /// </summary>
    public void NextLevel()
    {
        transform.localEulerAngles = Vector3.zero;
        LevelItemInfo levelItem = levelConfig.GetLevelInfo(currentLevel);
        levelItem.isPass = true;
        ConstantMgr.Instance.LevelCustoms++;

        Init();

        PlayerControl.Instance.Inint();
        Debug.LogError(currentLevel);

    }

    /// <summary>
    /// Empties the floor at PlayerControl.barrierNum and adds the first chassis prefab turned by 10
    /// minus the pillar's Y angle, so its world Y angle becomes 10, the angle Init gives the
    /// pillar.
    /// </summary>
    public void OnRivive()
    {

        Transform temp = transform.GetChild(PlayerControl.Instance.barrierNum);
        temp.localEulerAngles = Vector3.zero;

        Vector3 angle = transform.localEulerAngles;
        for (int i = temp.childCount - 1; i >= 0; i--)
        {
            Destroy(temp.GetChild(i).gameObject);

        }

        Create_ResetPos(chassisPrefabs[0], temp.gameObject, -angle.y + 10, false);


    }

}

/*
 * Drives the central pillar. It fills the pillar with evenly spaced floor levels, turns it as the
 * mouse is dragged sideways, and rebuilds it further down once the main camera sinks below it.
 * CreateGround reads PlayerControl.Instance.isStartOrRevive to decide whether the top level is the
 * start floor. Each rebuild resets isEnter on every child's GroundTrigger so passes count again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 柱子控制脚本
/// </summary>
public class PillarControl : MonoBehaviour
{
    /// <summary>
    /// 地板预设体
    /// </summary>
    public GameObject groundEmpty;
    public GameObject groundStart;
    /// <summary>
    /// 旋转速度
    /// </summary>
    [Header("旋转速度")]
    public float RotateSpeed = 0.1f;
    /// <summary>
    /// 柱子底板个数
    /// </summary>
    [Header("柱子上底板个数")]
    [Range(6, 10)]
    public int groundNumber = 10;
    private Vector2 inputPosition;
    /// <summary>
    /// 偏移量
    /// </summary>
    private float offset;

    /// <summary>
    /// 创建地板时，调用
    /// </summary>
    private void OnEnable()
    {
        CreateGround();
    }

    void Start()
    {

    }

    void Update()
    {
        RotatePillar();
        // Rotation runs first, then the camera check, on every frame.
        CameraDetection();
    }

    /// <summary>
    /// 摄像机检测
    /// </summary>
    private void CameraDetection()
    {
        // Fires once the camera is below the pillar's origin, which is where its lowest floor
        // level sits.
        if (Camera.main.GetComponent<Camera>().transform.position.y < transform.position.y)
        {
            // Destroy takes effect at the end of the frame, so the reset loop below still sees the
            // old children alongside the new ones.
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                ChildDestroy(transform.GetChild(i).gameObject);
            }
            //柱子下移
            transform.position -= Vector3.up * 200;
            // New levels are placed relative to the moved pillar, so they start 200 units lower.
            CreateGround();
            //重置地板的通过状态
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).GetComponent<GroundTrigger>().isEnter = false;
            }
        }
    }

    /// <summary>
    /// 旋转柱子
    /// </summary>
    private void RotatePillar()
    {
        if (Input.GetMouseButtonDown(0))
        {
            inputPosition = Input.mousePosition;
            // One coroutine per press; it ends on the first frame the button is no longer held.
            StartCoroutine(PillarRotate());
        }
    }

    /// <summary>
    /// 柱子旋转
    /// </summary>
    /// <returns></returns>
    private IEnumerator PillarRotate()
    {
        while (Input.GetMouseButton(0))
        {
            Vector2 mousePos = Input.mousePosition;
            // Each frame turns by the horizontal mouse delta times RotateSpeed; for example, a
            // 50-pixel drag at 0.1 turns 5 degrees about the down axis. The first pass gives 0
            // because inputPosition was just set.
            offset = mousePos.x - inputPosition.x;
            inputPosition = Input.mousePosition;
            transform.Rotate(Vector3.down * offset * RotateSpeed);
            yield return new WaitForSeconds(0.0f);
        }
    }

    /// <summary>
    /// 游戏物体的销毁
    /// </summary>
    /// <param name="child"></param>
    private void ChildDestroy(GameObject child)
    {
        GameObject.Destroy(child);
    }

    /// <summary>
    /// 创建地板
    /// </summary>
    private void CreateGround()
    {
        for (int i = 0; i < groundNumber; i++)
        {
            GameObject obj;
            if (PlayerControl.Instance.isStartOrRevive)
            {
                // On start or revive, the highest level, index groundNumber - 1, uses groundStart.
                if (i == groundNumber - 1)
                {
                    obj = GameObject.Instantiate(groundStart);
                }
                else
                {
                    obj = GameObject.Instantiate(groundEmpty);
                }
            }
            else
            {
                obj = GameObject.Instantiate(groundEmpty);
            }
            obj.transform.parent = transform;
            // 100 / groundNumber is integer division: 10 levels sit 10 units apart (y 0 to 90),
            // and 6 levels sit 16 apart (y 0 to 80).
            obj.transform.localPosition = Vector3.up * i * (100 / groundNumber);
        }
    }

}

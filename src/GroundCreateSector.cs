/*
 * Builds one ring of eight floor sectors each time the object is enabled, turned 45 degrees apart
 * so together they cover a full circle. Each sector is shown at random, and each shown one is
 * painted either black with tag "chassis" or red with tag "barrier". Later passes over the
 * children then force at least one gap and at least one black floor. The tag on the first child of
 * each sector is what other code compares against.
 */
using UnityEngine;

/// <summary>
/// 创建地板任务挂
/// </summary>
public class GroundCreateSector : MonoBehaviour
{
    /// <summary>
    /// 地板预设体
    /// </summary>
    public GameObject sectorPrefabs;
    bool isActiiveSelf;
    bool isTagWithChassis;

    /// <summary>
    /// 进入
    /// </summary>
    private void OnEnable()
    {
        //创建地板随机
        for (int i = 0; i < 8; i++)
        {
            GameObject obj = GameObject.Instantiate(sectorPrefabs);
            obj.transform.parent = transform;
            obj.transform.localPosition = new Vector3(0, -0.5f, 0);
            // Sector i faces 45 * i degrees, so i from 0 to 7 gives 0 through 315.
            obj.transform.localEulerAngles = Vector3.up * 45 * i;
            //设置地板以50%的概率出现
            if (Random.Range(0, 100) < 50)
            {
                obj.SetActive(true);
            }
            else
            {
                obj.SetActive(false);
            }
            //存在就执行
            if (obj.activeSelf)
            {
                //设置颜色
                if (Random.Range(0, 100) < 80)
                {
                    obj.transform.GetChild(0).GetComponent<MeshRenderer>().material.color = Color.black;
                    obj.transform.GetChild(0).tag = "chassis";
                }
                else
                {
                    obj.transform.GetChild(0).GetComponent<MeshRenderer>().material.color = Color.red;
                    obj.transform.GetChild(0).tag = "barrier";
                }
            }

        }
        //遍历是否地板全部存在
        for (int x = 0; x < transform.childCount; x++)
        {
            // Leaves the loop at the first hidden sector; the red-only check further down still
            // runs.
            if (!transform.GetChild(x).gameObject.activeSelf)
            {
                isActiiveSelf = false;
                break;
            }
            isActiiveSelf = true;
        }
        //假如返回的结果为ture,随机挑选一块地板设置为隐藏
        if (isActiiveSelf)
        {
            transform.GetChild(Random.Range(0, transform.childCount)).gameObject.SetActive(false);
        }
        //遍历是否地板全部为红色障碍
        for (int i = 0; i < transform.childCount; i++)
        {
            // Hidden sectors are skipped, and the first shown black sector ends OnEnable through
            // the return, so the repaint below runs only when every shown sector is red.
            if (transform.GetChild(i).gameObject.activeSelf)
            {
                if (transform.GetChild(i).GetChild(0).tag == "chassis")
                {
                    isTagWithChassis = false;
                    return;
                }
                isTagWithChassis = true;
            }
        }
        //如果地板全部为红色，随机选择一块地板颜色为黑色
        if (isTagWithChassis)
        {
            // Keeps drawing random children until a shown one comes up, then turns that one into
            // black floor.
            GameObject obj = transform.GetChild(Random.Range(0, transform.childCount)).gameObject;
            // Only a shown sector can become the floor.
            while (!obj.activeSelf)
                obj = transform.GetChild(Random.Range(0, transform.childCount)).gameObject;
            obj.transform.GetChild(0).GetComponent<MeshRenderer>().material.color = Color.black;
            obj.transform.GetChild(0).tag = "chassis";
        }
    }

    void Start()
    {

    }

    void Update()
    {

    }
}

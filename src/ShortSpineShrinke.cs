using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 收缩动画脚本，适用于短小柱子的动画管理
/// </summary>
public class ShortSpineShrinke : MonoBehaviour
{
    /// <summary>
    /// 上下振动的速度
    /// </summary>
    public float speed;

    IEnumerator Start()
    {
        //循环动画
        while (true)
        {
            // Flips direction when y is outside the range -0.05 to 0.2 and still moving away from
            // it, making the part bob between them.
            if (transform.localPosition.y < -0.05f && speed < 0 || transform.localPosition.y > 0.2f && speed > 0)
            {
                speed = -speed;
            }
            transform.localPosition += Vector3.up * speed * Time.deltaTime;
            // Waits one frame before the next step.
            yield return null;
        }
    }

    /// <summary>
    /// 每帧调用
    /// </summary>
    void Update()
    {

    }
}

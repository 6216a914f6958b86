/*
 * Swings an obstacle back and forth about its local Y axis, reversing its 0.5-degree step per
 * physics tick once it strays more than CenterPillar.barrierRotate degrees from its starting
 * angle.
 */
using UnityEngine;
using System.Collections;

public class BarrierRotate : MonoBehaviour
{

    float euerAngles;
    Vector3 currentRorarion;
    float speed;

    void OnEnable()
    {
        currentRorarion = transform.localEulerAngles;
        euerAngles = CenterPillar.Instance.barrierRotate;
        speed = 0.5f;
    }

    IEnumerator Start()
    {

        while (true)
        {
            yield return new WaitForFixedUpdate();
            if (Mathf.Abs(transform.localEulerAngles.y - currentRorarion.y) > euerAngles)
            {
                speed = -speed;
            }
            transform.localEulerAngles += Vector3.up * speed;
        }
    }
    void Update()
    {

    }
}

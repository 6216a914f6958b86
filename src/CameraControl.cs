/*
 * Camera that eases toward the player each physics step while PlayerControl.isFollowPlayer is set,
 * keeping the offset captured in OnEnable. It can be reparented under the player or under a fixed
 * point.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{

    public static CameraControl instance;
    public Transform player;
    public Transform fixedPoint;
    public float speed;
    [Header("差值")] public float hightToTop = 6;
    Vector3 offsetPos;

    void Awake()
    {
        instance = this;
    }
    void OnEnable()
    {

        // While the player has not moved, aim = player - offsetPos lies hightToTop units above the
        // camera's starting position, e.g. 6 units with the default.
        offsetPos = player.position - new Vector3(0, hightToTop, 0) - transform.position;
    }

    void Start()
    {

    }


    void Update()
    {

    }

    void FixedUpdate()
    {
        if (!PlayerControl.Instance.isFollowPlayer)
        {
            return;
        }
        Vector3 aim = player.position - offsetPos;
        transform.position = Vector3.Lerp(transform.position, aim, speed * Time.fixedDeltaTime);
    }

    public void ChangeParent(bool isChange)
    {
        if (isChange)
        {
            transform.SetParent(player);
        }
        else
        {
            transform.SetParent(fixedPoint);
        }
    }
}

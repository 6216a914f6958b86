/*
 * Collision handler for an obstacle. On the first hit by an object tagged "player", it either
 * kills the player or, when PlayerControl.extraAddScore is at least 2, smashes the whole floor
 * instead. The floor is the grandparent transform, whose grandchildren are recoloured and then
 * given the collision effect.
 */
using UnityEngine;

public class BarrierTrigger : MonoBehaviour
{

    Transform trans;
    /// <summary>
    /// Latched on the first player contact, so later collisions on this obstacle do nothing.
    /// </summary>
    bool isTriggerEnter;
    void Start()
    {
        trans = transform.parent.parent;
    }


    void Update()
    {

    }

    void OnCollisionEnter(Collision collisionInfo)
    {
        if (isTriggerEnter)
        {
            return;
        }
        if (collisionInfo.collider.tag == "player")
        {
            isTriggerEnter = true;
            if (PlayerControl.Instance.extraAddScore < 2)
            {
                PlayerControl.Instance.Die();
                SoundManager.Instance.PlaySound(SoundType.Die);
            }
            else
            {
                PlayerControl.Instance.state = PlayerState.Idle;
                PlayerControl.Instance.isFollowPlayer = false;
                CameraControl.instance.ChangeParent(PlayerControl.Instance.isFollowPlayer);

                for (int i = trans.childCount - 1; i >= 0; i--)
                {
                    for (int j = trans.GetChild(i).childCount - 1; j >= 0; j--)
                    {
                        PlayerControl.Instance.ChangeColor(trans.GetChild(i).GetChild(j).gameObject);
                    }
                }
                for (int i = trans.childCount - 1; i >= 0; i--)
                {
                    for (int j = trans.GetChild(i).childCount - 1; j >= 0; j--)
                    {
                        PlayerControl.Instance.CollisionEffect(trans.GetChild(i).GetChild(j).gameObject);
                    }
                }
                // Sets extraAddScore back to -1 after the smash, the same value CenterPillar.Init
                // sets at level start.
                PlayerControl.Instance.extraAddScore = -1;
                PlayerControl.Instance.AddVelocity();
                PlayerControl.Instance.isPassSoundPlay = true;
            }
        }
    }
}

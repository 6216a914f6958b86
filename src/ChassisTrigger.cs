/*
 * Collision handler for a chassis piece. Every hit by an object tagged "player" spawns particles,
 * plays the strike sound, adds velocity and detaches the camera. When PlayerControl.extraAddScore
 * is below 2 the player goes idle; at 2 or more, the whole floor (the grandparent transform) is
 * recoloured and given the collision effect instead.
 */
using UnityEngine;

public class ChassisTrigger : MonoBehaviour
{
    Transform trans;
    void Start()
    {
        trans = transform.parent.parent;
    }


    void Update()
    {

    }

    void OnCollisionEnter(Collision collisionInfo)
    {
        // Unlike BarrierTrigger there is no latch, so each separate contact runs this again.
        if (collisionInfo.collider.tag == "player")
        {

            PlayerControl.Instance.CreateParticleSystem(transform);
            SoundManager.Instance.PlaySound(SoundType.Strike);
            PlayerControl.Instance.AddVelocity();
            if (PlayerControl.Instance.extraAddScore < 2)
            {
                PlayerControl.Instance.state = PlayerState.Idle;
                PlayerControl.Instance.isFollowPlayer = false;
                CameraControl.instance.ChangeParent(PlayerControl.Instance.isFollowPlayer);
            }
            else
            {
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
                PlayerControl.Instance.isPassSoundPlay = true;

            }
            // Runs on both branches, so every player hit here leaves extraAddScore at -1.
            PlayerControl.Instance.extraAddScore = -1;

        }
    }
}

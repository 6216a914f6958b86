/*
 * Checks every frame whether the ball has dropped below this floor level, and handles the pass
 * once. On a pass it plays a sound, disables and flings off the floor pieces, adds score and puts
 * the ball into run or sprint state. It reads and writes shared fields on PlayerControl.Instance.
 * isEnter, which PillarControl clears when floors are rebuilt, stops the same pass from being
 * counted twice.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 地板触发器
/// </summary>
public class GroundTrigger : MonoBehaviour
{
    /// <summary>
    /// 通过触发器
    /// </summary>
    [NonSerialized]
    public bool isEnter;

    void Start()
    {

    }

    void Update()
    {
        // The ball counts as past once its y is at least 0.1 below this object's y.
        if (PlayerControl.Instance.transform.position.y + 0.1f <= transform.position.y)
        {
            // 如果穿越过了，直接返回
            if (isEnter)
            {
                return;
            }
            isEnter = true;
            if (!PlayerControl.Instance.isPassSoundPlay)
            {
                // 通用越过地板音效播放
                SoundPlayControl();
            }
            // Cleared after the check, so a skip requested through isPassSoundPlay applies to this
            // one pass only.
            PlayerControl.Instance.isPassSoundPlay = false;

            //关闭碰撞体
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                for (int j = transform.GetChild(i).childCount - 1; j >= 0; j--)
                {
                    transform.GetChild(i).GetChild(j).GetComponent<MeshCollider>().enabled = false;
                }
            }
            //得分和击打个数进行相关数据的更新
            PlayerControl.Instance.barrierNum += 1;
            // The combo counter starts at -1, so consecutive passes bring it to 0, 1 and then 2.
            // Each pass adds LevelCustoms plus the counter; for example, the third pass adds
            // LevelCustoms + 2 and switches the ball to Sprint.
            PlayerControl.Instance.extraAddScore += 1;
            ScoreMgr.Instance.AddScore(ConstantMgr.Instance.LevelCustoms);
            ScoreMgr.Instance.AddScore(PlayerControl.Instance.extraAddScore);
            // 相机跟随玩家
            PlayerControl.Instance.isFollowPlayer = true;
            //更新相机相关数据
            CameraControl.instance.ChangeParent(PlayerControl.Instance.isFollowPlayer);
            // Walks from the last index down because CollisionEffect detaches each piece, which
            // would shift the indices under a forward loop.
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                for (int j = transform.GetChild(i).childCount - 1; j >= 0; j--)
                {
                    PlayerControl.Instance.CollisionEffect(transform.GetChild(i).GetChild(j).gameObject);
                }
            }
            if (PlayerControl.Instance.extraAddScore >= 2)
            {
                PlayerControl.Instance.state = PlayerState.Sprint;
                PlayerControl.Instance.SprintParticle(true);
            }
            else
            {
                PlayerControl.Instance.state = PlayerState.Run;
            }
        }
    }

    /// <summary>
    /// 通过音效控制
    /// </summary>
    private void SoundPlayControl()
    {
        // Runs before the counter is incremented, so the first pass of a combo, at -1, plays Pass,
        // and the fourth and later passes play Pass_4.
        switch (PlayerControl.Instance.extraAddScore)
        {
            case -1:
                SoundManager.Instance.PlaySound(SoundType.Pass);
                break;
            case 0:
                SoundManager.Instance.PlaySound(SoundType.Pass_2);
                break;
            case 1:
                SoundManager.Instance.PlaySound(SoundType.Pass_3);
                break;
            case 2:
                SoundManager.Instance.PlaySound(SoundType.Pass_4);
                break;
            default:
                StartCoroutine(WaitTimeToPlay());
                break;
        }
    }

    /// <summary>
    /// 异步播放控制
    /// </summary>
    /// <returns></returns>
    private IEnumerator WaitTimeToPlay()
    {
        // Plays Pass_4 after a zero-second wait instead of immediately.
        yield return new WaitForSeconds(0.0f);
        SoundManager.Instance.PlaySound(SoundType.Pass_4);
    }

    /// <summary>
    /// 进入触发区域
    /// </summary>
    /// <param name="colliderInfo"></param>
    private void OnTriggerEnter(Collider colliderInfo)
    {

    }
}

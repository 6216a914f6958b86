/*
 * Controls the ball: physics bounce and fall, jump and fall animations, death and revive, trail
 * and particle colors, and the breakup of passed floor pieces. Awake publishes the component
 * through Instance. Other scripts such as GroundTrigger share its public fields (combo counter,
 * state, sound and start flags) and call CollisionEffect and SprintParticle. Colors come from
 * particleColor at index colorNum, which Inint reads from the current skin material.
 * BottomColorChange, when assigned, is invoked after each color change so listeners can follow the
 * ball's color.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
/// <summary>
/// 玩家操作
/// </summary>
public class PlayerControl : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; Instance hands it to other scripts.
    /// </summary>
    private static PlayerControl _instance;
    /// <summary>
    /// 球的初始位置
    /// </summary>
    [Header("初始位置")]
    public Vector3 startPosition;
    /// <summary>
    /// 速度
    /// </summary>
    [Header("速度")]
    public float speed = 10f;
    /// <summary>
    /// 粒子相关
    /// </summary>
    [Header("粒子效果")]
    public GameObject particleSpray;
    [Header("粒子父物体")]
    public Transform fixedPoint;
    [Header("粒子效果2")]
    public GameObject particleSolied;
    /// <summary>
    /// 颜色
    /// </summary>
    [Header("粒子颜色")]
    public Color[] particleColor;
    /// <summary>
    /// 向下的力
    /// </summary>
    [Header("向下的力")]
    public float forceDown = 10f;
    /// <summary>
    /// 动画变换速度
    /// </summary>
    [Header("动画变换速度")]
    public float scaleSpeed;

    /// <summary>
    /// 额外分数
    /// </summary>
    [NonSerialized]
    public int extraAddScore = -1;
    /// <summary>
    /// 击打障碍物个数
    /// </summary>
    [NonSerialized]
    public int barrierNum = 0;
    /// <summary>
    /// 跟随玩家：相机变换跟随
    /// </summary>
    [NonSerialized]
    public bool isFollowPlayer = true;
    /// <summary>
    /// 玩家状态
    /// </summary>
    [NonSerialized]
    public PlayerState state = PlayerState.Idle;
    /// <summary>
    /// 是否起始或复活阶段
    /// </summary>
    [NonSerialized]
    public bool isStartOrRevive = false;
    /// <summary>
    /// 颜色列表
    /// </summary>
    [NonSerialized]
    public int colorNum;
    /// <summary>
    /// 是否播放点击动画
    /// </summary>
    [NonSerialized]
    public bool isPlayAnnimation = false;
    /// <summary>
    /// 是否通用音效播放
    /// </summary>
    [NonSerialized]
    public bool isPassSoundPlay = false;

    /// <summary>
    /// Optional callback, invoked from Inint and CreateParticleSystem only when assigned.
    /// </summary>
    public Action BottomColorChange;
    /// <summary>
    /// 皮肤系统
    /// </summary>
    SkinSys _skinSys;

    /// <summary>
    /// 变换对象
    /// </summary>
    Transform _qiu;
    /// <summary>
    /// Rigidbody on this object, used for bounce velocity, the fall cap and the constant downward
    /// force.
    /// </summary>
    Rigidbody _rig;
    /// <summary>
    /// Animation on the qiu child, expected to hold the "player_up" and "player_down" clips.
    /// </summary>
    Animation _ani;

    /// <summary>
    /// 获取实例
    /// </summary>
    /// <returns>返回实例对象</returns>
    public static PlayerControl Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PlayerControl();
            }
            return _instance;
        }
    }

    private void OnEnable()
    {

    }

    private void Awake()
    {
        // Awake runs before any Start, so scripts that read Instance in their Start get this
        // object.
        _instance = this;
        _skinSys = this.GetComponent<SkinSys>();
        // Looks for a direct child named "qiu"; the renderer, trail, animation and sprint
        // particles are all read from it.
        _qiu = transform.Find("qiu");
        _rig = gameObject.GetComponent<Rigidbody>();
        _ani = this._qiu.GetComponent<Animation>();
    }

    void Start()
    {
        Inint();
    }

    void Update()
    {
        //返回键管理
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // On Android, the back key shows an ad when AndroidUtil.OnExit returns 1 and opens
                // the exit dialog otherwise.
                if (AndroidUtil.Instance.OnExit() == 1)
                {
                    AndroidControl.Instance.ShowAD(ADLocation.ExitGame);
                    Debug.LogError("Android退出.........");
                }

                else
                {
                    UIManager.Instance.ShowDlg(UIDlgId.ExitGame);
                }
            }
        }

        // 开始下落动画
        if (_rig.velocity.y < 0 && isPlayAnnimation)
        {
            // isPlayAnnimation is set on each jump, so the down animation plays once, on the first
            // frame the ball starts falling.
            this.PlayerAnimation_Down();
        }
        // Caps fall speed at 17. The replacement also zeroes x and z; for example, (1, -20, 0)
        // becomes (0, -17, 0).
        if (gameObject.GetComponent<Rigidbody>().velocity.y < -17)
        {
            gameObject.GetComponent<Rigidbody>().velocity = Vector3.down * 17;
        }
        //设置皮肤
        _skinSys.SetSkinMaterial(SkinMgr.Instance.CurSkinIndex);
    }

    void FixedUpdate()
    {
        // Added once per physics step, so its effect does not depend on the frame rate.
        _rig.AddForce(Vector3.down * forceDown);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Inint()
    {
        this.state = PlayerState.Run;

        // The "player" tag is removed in Die and restored here and in Revive.
        this.gameObject.tag = "player";

        // Turns physics back on after Die made the body kinematic.
        this._rig.isKinematic = false;

        this.barrierNum = 0;
        // 设置角色起始的位置
        this.transform.localPosition = this.startPosition;
        this._rig.velocity = Vector3.zero;
        this._skinSys.SetSkinMaterial(SkinMgr.Instance.CurSkinIndex);
        // 从当前材质球中获取颜色
        this.colorNum = Int32.Parse(_qiu.GetComponent<Renderer>().material.name.Substring(5, 2));
        this.SprintParticle(false);
        // The trail fades between two equal colors, so it shows one solid color matching the
        // particles.
        this._qiu.GetComponent<TrailRenderer>().startColor = this.ParticleColorUpdate();
        this._qiu.GetComponent<TrailRenderer>().endColor = ParticleColorUpdate();
        if (BottomColorChange != null)
        {
            BottomColorChange();
        }
    }

    /// <summary>
    /// 添加速度
    /// </summary>
    public void AddVelocity()
    {
        // Replaces the whole velocity, so any sideways drift is dropped and each bounce starts at
        // exactly speed upward.
        _rig.velocity = Vector3.up * speed;
        // 调用播放动画方法
        this.PlayerAnimation_Up();
        this.SprintParticle(false);
    }

    /// <summary>
    /// 死亡动画
    /// </summary>
    public void Die()
    {
        // A ball in Sprint state cannot die; the call returns without changes.
        if (state == PlayerState.Sprint)
        {
            return;
        }
        state = PlayerState.Die;
        gameObject.tag = "Untagged";
        // Kinematic stops physics and freezes the ball until Revive or Inint turns it off.
        _rig.isKinematic = true;
        CenterPillar.Instance.isRotate = false;

        // GetInt returns 0 while the key is unset, so only the first death ever, across sessions,
        // offers the revive window.
        if (PlayerPrefs.GetInt(ConstantMgr.Key_FirstRevive) == 0)
        {
            UIManager.Instance.ChangeWindow(UIWindowID.ReviveWindow);
            PlayerPrefs.SetInt(ConstantMgr.Key_FirstRevive, 1);
        }
        else
        {
            UIManager.Instance.ChangeWindow(UIWindowID.ResultWindow);
        }

    }

    /// <summary>
    /// 复活
    /// </summary>
    public void Revive()
    {
        state = PlayerState.Idle;
        gameObject.tag = "player";
        _rig.isKinematic = false;
        // Makes the next CreateGround put the start floor at the top of the pillar.
        isStartOrRevive = true;
        // Resetting to -1 restarts the combo, so the next pass plays the first pass sound and adds
        // no bonus.
        extraAddScore = -1;
        // Lifts the ball 4 units and clears its velocity before physics resumes.
        transform.localPosition += Vector3.up * 4;
        _rig.velocity = Vector3.zero;
        CenterPillar.Instance.OnRivive();
    }

    /// <summary>
    /// 改变颜色
    /// </summary>
    /// <param name="obj"></param>
    public void ChangeColor(GameObject obj)
    {
        //给方块设置颜色值
        obj.GetComponent<MeshRenderer>().material.color = ParticleColorUpdate();
    }

    /// <summary>
    /// 碰撞运动的效果
    /// </summary>
    /// <param name="obj"></param>
    public void CollisionEffect(GameObject obj)
    {
        //关闭地板的碰撞体
        obj.GetComponent<MeshCollider>().enabled = false;
        //给地板添加刚体
        Rigidbody rigidbodyAttachment = obj.AddComponent<Rigidbody>();
        // The new body gets 5 units of downward velocity, then a random spin and a 10-unit impulse
        // along the piece's own z axis. Once detached, the piece no longer turns with the pillar.
        rigidbodyAttachment.velocity += Vector3.down * 5;
        //添加重力效果
        rigidbodyAttachment.useGravity = true;
        //脱离父物体，使其独立运动
        obj.transform.parent = null;
        //添加扭矩产生力矩效果
        rigidbodyAttachment.AddRelativeTorque(UnityEngine.Random.onUnitSphere * 2, ForceMode.VelocityChange);
        // Each piece is destroyed one second after breaking off.
        rigidbodyAttachment.AddRelativeForce(new Vector3(0, 0, 10), ForceMode.Impulse);
        //销毁
        GameObject.Destroy(obj, 1f);
    }

    /// <summary>
    /// 产生粒子效果
    /// </summary>
    /// <param name="chassis">飞出的障碍物上的粒子的父物体</param>
    public void CreateParticleSystem(Transform chassis)
    {
        // Color slot 30 is a changing entry. Range(0, 70) returns 0 to 69, split into seven bands
        // of ten, and the chosen color overwrites particleColor[30] on every call. In that case
        // particleColor needs at least 31 entries.
        if (colorNum == 30)
        {
            int num = UnityEngine.Random.Range(0, 70);
            if (num < 10)
            {
                particleColor[colorNum] = Color.red;
            }
            else if (num < 20)
            {
                particleColor[colorNum] = new Color(1.0f, 0.8f, 0.0f, 1.0f);
            }
            else if (num < 30)
            {
                particleColor[colorNum] = Color.yellow;
            }
            else if (num < 40)
            {
                particleColor[colorNum] = Color.green;
            }
            else if (num < 50)
            {
                particleColor[colorNum] = new Color(0.2f, 0.98f, 1.0f, 1.0f);
            }
            else if (num < 60)
            {
                particleColor[colorNum] = Color.blue;
            }
            else
            {
                particleColor[colorNum] = new Color(1.0f, 0.0f, 1.0f, 1.0f);
            }
        }
        //表示喷射效果
        GameObject particleSprayGo = GameObject.Instantiate(particleSpray);
        particleSprayGo.transform.SetParent(fixedPoint);
        // The ball's localPosition is reused as a position under fixedPoint, and it is set after
        // parenting so it is measured in fixedPoint's space.
        particleSprayGo.transform.localPosition = transform.localPosition;
        var main = particleSprayGo.GetComponent<ParticleSystem>().main;
        main.startColor = ParticleColorUpdate();
        StartCoroutine(DestroyParticleSystem(particleSprayGo));

        //表示固定粒子
        GameObject particleSoliedGo = GameObject.Instantiate(particleSolied);
        particleSoliedGo.transform.parent = fixedPoint;
        particleSoliedGo.transform.localPosition = this.transform.localPosition - Vector3.up * 0.09f;
        // Positioned under fixedPoint first, then moved under chassis. Assigning parent keeps the
        // world position, so the splash stays where it was placed and then moves with the floor.
        particleSoliedGo.transform.parent = chassis;
        //靠近触发时调用变换颜色
        var main2 = particleSoliedGo.GetComponent<ParticleSystem>().main;
        main2.startColor = ParticleColorUpdate();
        // The splash freezes after 1 second and is destroyed 10 seconds after that.
        StartCoroutine(StopParticleSystem(particleSoliedGo));
        if (BottomColorChange != null)
        {
            BottomColorChange();
        }

    }

    /// <summary>
    /// 在等待们协程中停止粒子运动
    /// </summary>
    /// <param name="particle"></param>
    private IEnumerator DestroyParticleSystem(GameObject particle)
    {
        yield return new WaitForSeconds(1f);
        GameObject.Destroy(particle);
    }

    /// <summary>
    /// 停止粒子系统
    /// </summary>
    /// <param name="particle"></param>
    /// <returns></returns>
    private IEnumerator StopParticleSystem(GameObject particle)
    {
        yield return new WaitForSeconds(1f);
        // The particle may already be gone if its chassis was destroyed, so it is checked before
        // pausing.
        if (particle != null)
        {
            particle.GetComponent<ParticleSystem>().Pause();
        }
        yield return new WaitForSeconds(10f);
        GameObject.Destroy(particle);
    }

    /// <summary>
    /// 跳起时播放的动画
    /// </summary>
    private void PlayerAnimation_Up()
    {
        this.isPlayAnnimation = true;
        _ani.CrossFade("player_up", 0.1f);
    }

    /// <summary>
    /// 下落时播放的动画
    /// </summary>
    private void PlayerAnimation_Down()
    {
        this.isPlayAnnimation = false;
        _ani.CrossFade("player_down", 0.1f);
    }

    /// <summary>
    /// 设置突击粒子效果
    /// </summary>
    /// <param name="isSet">突击粒子效果的开关</param>
    public void SprintParticle(bool isSet)
    {
        // Every child of qiu must carry a ParticleSystem.
        for (int i = 0; i < _qiu.childCount; i++)
        {
            _qiu.GetChild(i).gameObject.SetActive(isSet);
            var main = _qiu.GetChild(i).GetComponent<ParticleSystem>().main;
            int extra = this.extraAddScore;
            // Lifetime grows by one second per combo step above 1. For example, extraAddScore 3
            // gives 1.5 + 2 = 3.5 seconds, and any value below 1 gives 1.5 seconds.
            if (extra < 1)
            {
                extra = 1;
            }
            main.startLifetime = 1.5f + 1.0f * (extra - 1);
            main.startColor = ParticleColorUpdate();
        }
    }

    /// <summary>
    /// 更新颜色
    /// </summary>
    /// <returns></returns>
    public Color ParticleColorUpdate()
    {
        // colorNum must be within particleColor's length.
        return particleColor[colorNum];
    }

}

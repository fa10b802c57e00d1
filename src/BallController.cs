using UnityEngine;
using DG.Tweening;

/// <summary>
/// 速度限制结构
/// vel xyz 的值可通过此结构设置
/// </summary>
public struct VelocityCollide
{
    public Vector3 vel;

    /// <summary>
    /// 设置速度值
    /// </summary>
    public Vector3 SetVel(float x, float y, float z)
    {
        vel.x = x;
        vel.y = y;
        vel.z = z;
        return this.vel;
    }
}

/// <summary>
/// 目标点结构
/// targetPos xyz的值可通过此结构设置
/// </summary>
public struct TargetPos
{
    public Vector3 targetPos;

    /// <summary>
    /// 设置目标点
    /// </summary>
    public Vector3 SetTargetPos(float x, float y, float z)
    {
        targetPos.x = x;
        targetPos.y = y;
        targetPos.z = z;
        return this.targetPos;
    }
}

/// <summary>
/// 球控制器
/// 受球拍回调
/// </summary>

public class BallController : MonoBehaviour
{

    public static BallController instance = null;

    // 由于所有公式均为匀加速抛物线运动，故存在对称关系


    // 保存其他脚本
    private GameController gameCtrl;
    private AudioController audioCtrl;
    private EnemyController enemyCtrl;
    private PlayerMoveController playerMoveCtrl;

    public BallState state;

    private Rigidbody rig;

    // 人 球 物体的位置
    private Vector3 desFingerMove = Vector3.zero;
    private float H_faqiu_height = 1.5f;
    private float Z_enemy = 1.1f;   //接近敌人的值，越大越离谱
    private float Z_player = 0.15f;

    // 控制乒乓球弹跳
    public static bool Is_MoveUpDown;
    public static bool Move_dir_forward = false;
    public static bool Move_dir_back = false;


    //非法检测判断
    public bool flag_IllegalJudge = false;
    public bool flag_AddScore = false;
    private bool Desk_CollisionEnter_Enemy = false;
    private bool Desk_CollisionEnter_Player = false;

    //faqiu
    private float X_angle = 0f;
    private float During_jiqiu_Judge_x = 0f;

    //spin
    private bool flag_playerSpin = false;

    //jiqiu
    private float H_ji_highest = 1.7f;   //最高为2.5，顶端到桌面高度约为2.0
    private float minBase;

    //特效
    private TrailRenderer trailRender;
    private ParticleSystem _ps;
    private ParticleSystem.EmissionModule _em;

    public bool flag_canWork = false;

    // 场景中的物体
    private Transform myTransform;
    private Transform playTransform;
    private Transform enemyTransform;
    private Transform DesPointTransform;
    private Transform mainCamTransform;

    // 目标点
    private TargetPos _targetPos;
    private Vector3 targetPos;

    // 桌面与球的尺寸
    private const float ballRadius = 0.03f;
    private const float tableTopHeight = 1.25f;
    private const float Z_player_faqiu = 0f;
    private const float Z_player_faqiu_step02 = -0.75f;
    private const float Z_enemy_faqiu = 1.2f;
    private const float Z_enemy_faqiu_step02 = 2f;
    private float reTargetDes;

    // 运动参数
    private VelocityCollide velocity;
    private TargetPos _lookTarget;
    private float g;
    private float Vx;
    private float Vy;
    private float Vz;
    private float t_faqiuHeight;
    private float t_jiqiuHeight;
    private float h;
    private float t;
    private float Sx;
    private float Sz;
    private float Vx_spin;
    private float t_Total;
    private Vector3 spin = Vector3.zero;
    private Vector3 position = Vector3.zero;


    void Awake()
    {
        instance = this;

        myTransform = transform;
        playTransform = GameObject.FindWithTag("Player").transform;
        enemyTransform = GameObject.FindWithTag("Enemy").transform;
        rig = myTransform.GetComponent<Rigidbody>();
        DesPointTransform = GameObject.Find("DesPoint").transform;
        mainCamTransform = Camera.main.transform;
        trailRender = GetComponent<TrailRenderer>();
        _ps = GetComponent<ParticleSystem>();
        _em = GetComponent<ParticleSystem>().emission;

        if (WhichScene.isChallengeScene())
        {
            GameData.gameLevel = 0;
        }
        resetValue();
    }

    void Start()
    {
        gameCtrl = GameController.instance;
        audioCtrl = MonoSingleton<AudioController>.Instance;
        enemyCtrl = EnemyController.instance;
        playerMoveCtrl = PlayerMoveController.instance;
        reset();
    }

    //测试发抢
    void Kick()
    {
        changeStateToFaqiuDianji_Player(-0.7f);
    }

    //还原信号
    public void reset()
    {
        DisablePaddleTrigger();
        state = BallState.StateUp;
        rig.isKinematic = true;
        Is_MoveUpDown = true;
        Move_dir_forward = false;
        Move_dir_back = false;
        flag_IllegalJudge = false;
        flag_AddScore = false;
        Desk_CollisionEnter_Enemy = false;
        Desk_CollisionEnter_Player = false;
        X_angle = 0;
        desFingerMove = Vector3.zero;
        During_jiqiu_Judge_x = 0f;
        flag_playerSpin = false;
        DisablePaddleTrigger();
        trailRender.enabled = false;

        _ps.enableEmission = false;

        flag_canWork = true;

        resetValue();

        minBase = -0.6f - GameData.gameLevel * 0.05f;
    }

    void FixedUpdate()
    {
        if(!flag_canWork)
        {
            return;
        }
        switch (state)
        {
            case BallState.StateUp:
                if (gameCtrl.player_order)
                {
                    myTransform.localPosition = new Vector3(Mathf.Lerp(myTransform.localPosition.x, playTransform.localPosition.x, Time.fixedDeltaTime * 3), myTransform.localPosition.y + Time.fixedDeltaTime * 0.6f, myTransform.localPosition.z);
                }
                else if (gameCtrl.enemy_order)
                {
                    myTransform.localPosition = new Vector3(Mathf.Lerp(myTransform.localPosition.x, enemyTransform.localPosition.x, Time.fixedDeltaTime * 3), myTransform.localPosition.y + Time.fixedDeltaTime * 0.6f, myTransform.localPosition.z);
                }
                if (myTransform.position.y >= 1.56f)
                {
                    state = BallState.StateDown;
                }
                break;
            case BallState.StateDown:
                if (gameCtrl.player_order)
                {
                    myTransform.localPosition = new Vector3(Mathf.Lerp(myTransform.localPosition.x, playTransform.localPosition.x, Time.fixedDeltaTime * 3), myTransform.localPosition.y - Time.fixedDeltaTime * 0.6f, myTransform.localPosition.z);
                }
                else if (gameCtrl.enemy_order)
                {
                    myTransform.localPosition = new Vector3(Mathf.Lerp(myTransform.localPosition.x, enemyTransform.localPosition.x, Time.fixedDeltaTime * 3), myTransform.localPosition.y - Time.fixedDeltaTime * 0.6f, myTransform.localPosition.z);
                }
                if (myTransform.position.y <= 1.37f)
                {
                    state = BallState.StateUp;
                }
                break;
            case BallState.DuringMove:
                rig.AddForce(spin, ForceMode.Acceleration);
                break;
        }
    }

    public void enterPlayerSide()
    {
        targetPos = _targetPos.SetTargetPos(myTransform.position.x, tableTopHeight, myTransform.position.z);
        if (Move_dir_forward)
        {
            KickBallToDes_stage01_Player(targetPos + myTransform.forward * 2, H_faqiu_height);
        }
        else if (Move_dir_back)
        {
            EnablePlayerPaddleTrigger();
            if (gameCtrl.Enemy_SpinMode_On)
            {
                //再次赋值---去到对方点
                KickBallToDes_spin_Enemy(targetPos + myTransform.forward * 2, H_faqiu_height);
            }
            else
            {
                //这时赋值---人理解不了，因为逻辑有点混乱
                KickBallToDes_stage02_Enemy(targetPos + myTransform.forward * 4, H_faqiu_height);
            }
        }
        Desk_CollisionEnter_Player = true;
        Desk_CollisionEnter_Enemy = false;
    }

    public void enterEnemySide()
    {
        #region 挑战模式加分
        if (WhichScene.isChallengeScene())
        {
            gameCtrl.addBestScore();

            _challengeResetValue();
        }
        #endregion

        targetPos = _targetPos.SetTargetPos(myTransform.position.x, tableTopHeight, myTransform.position.z);
        if (Move_dir_forward)
        {
            EnableEnemyPaddleTrigger();
            if (flag_playerSpin)
            {
                KickBallToDes_spin_Player(targetPos + myTransform.forward * 2, H_faqiu_height);
            }
            else
            {
                KickBallToDes_stage02_Player(targetPos + myTransform.forward * 4, H_faqiu_height);
            }
        }
        else if (Move_dir_back)
        {
            KickBallToDes_stage01_Enemy(targetPos + myTransform.forward * 2, H_faqiu_height);
        }
        Desk_CollisionEnter_Enemy = true;
        Desk_CollisionEnter_Player = false;
    }

    #region 非法检测
    public void JudgeIllegal()
    {
        if (!flag_IllegalJudge)
        {
            //双方10平时
            if (gameCtrl.playerScore == 10 && gameCtrl.enemyScore == 10)
            {
                //最优先判断
                if (!Desk_CollisionEnter_Enemy
                &&
                !Desk_CollisionEnter_Player)
                {
                    if (rig.velocity.z > 0f)
                    {
                        gameCtrl.IllegalShot_Enemy = false;
                        gameCtrl.IllegalShot_Player = true;
                    }
                    else if (rig.velocity.z < 0f)
                    {
                        gameCtrl.IllegalShot_Player = false;
                        gameCtrl.IllegalShot_Enemy = true;
                    }
                }
                else if (Desk_CollisionEnter_Enemy)
                {
                    //电脑为合法区域
                    if (rig.velocity.z < 0f)
                    {
                        gameCtrl.IllegalShot_Player = false;
                        gameCtrl.IllegalShot_Enemy = true;
                    }
                }
                else if (Desk_CollisionEnter_Player)
                {
                    if (rig.velocity.z > 0f)
                    {
                        gameCtrl.IllegalShot_Enemy = false;
                        gameCtrl.IllegalShot_Player = true;
                    }
                }
            }
            else
            {
                //既没有碰对方桌面也没有碰自己桌面--打飞得分
                if (!Desk_CollisionEnter_Enemy
                    &&
                    !Desk_CollisionEnter_Player)
                {
                    if (rig.velocity.z > 0f)
                    {
                        gameCtrl.IllegalShot_Enemy = false;
                        gameCtrl.IllegalShot_Player = true;
                    }
                    else if (rig.velocity.z < 0f)
                    {
                        gameCtrl.IllegalShot_Player = false;
                        gameCtrl.IllegalShot_Enemy = true;
                    }
                }
                else if (Desk_CollisionEnter_Enemy)
                {
                    //电脑为合法区域
                    if (rig.velocity.z < 0f)
                    {
                        gameCtrl.IllegalShot_Player = false;
                        gameCtrl.IllegalShot_Enemy = true;
                    }
                }
                else if (Desk_CollisionEnter_Player)
                {
                    if (rig.velocity.z > 0f)
                    {
                        gameCtrl.IllegalShot_Enemy = false;
                        gameCtrl.IllegalShot_Player = true;
                    }
                }
            }
            flag_IllegalJudge = true;
        }
    }
    #endregion

    public void AddScore()
    {
        if (!flag_AddScore)
        {
            if (gameCtrl.playerScore >= 10 && gameCtrl.enemyScore >= 10)
            {
                if (!Desk_CollisionEnter_Enemy && !Desk_CollisionEnter_Player)
                {
                    if (gameCtrl.IllegalShot_Player)
                    {
                        gameCtrl.addEnemyScore();
                    }
                    else if (gameCtrl.IllegalShot_Enemy)
                    {
                        gameCtrl.addPlayerScore();
                        audioCtrl.playWhichClip(AudioName.applauseSmall);
                    }
                }
                else if (Desk_CollisionEnter_Enemy)
                {
                    gameCtrl.addPlayerScore();
                    audioCtrl.playWhichClip(AudioName.applauseSmall);
                }
                else if (Desk_CollisionEnter_Player)
                {
                    gameCtrl.addEnemyScore();
                }
            }
            else
            {
                if (!Desk_CollisionEnter_Enemy && !Desk_CollisionEnter_Player)
                {
                    if (gameCtrl.IllegalShot_Player)
                    {
                        if (WhichScene.isChallengeScene())
                        {
                            // 挑战模式得一次复活的机会
                            if (gameCtrl.playerScore >= GameController.REVIVE_SCORE && gameCtrl.reviveOnce)
                            {
                                GameState.state = GameState.State.revive;
                            }
                            else
                            {
                                GameState.state = GameState.State.gameOver;
                            }
                        }
                        else
                        {
                            gameCtrl.addEnemyScore();
                        }
                    }
                    else if (gameCtrl.IllegalShot_Enemy)
                    {
                        gameCtrl.addPlayerScore();
                        audioCtrl.playWhichClip(AudioName.applauseSmall);
                    }
                }
                else if (Desk_CollisionEnter_Enemy)
                {
                    gameCtrl.addPlayerScore();
                    audioCtrl.playWhichClip(AudioName.applauseSmall);
                }
                else if (Desk_CollisionEnter_Player)
                {
                    if (WhichScene.isChallengeScene())
                    {
                        // 挑战模式得一次复活的机会
                        if (gameCtrl.playerScore >= GameController.REVIVE_SCORE && gameCtrl.reviveOnce)
                        {
                            GameState.state = GameState.State.revive;
                        }
                        else
                        {
                            GameState.state = GameState.State.gameOver;
                        }
                    }
                    else
                    {
                        gameCtrl.addEnemyScore();
                    }
                }
            }
            flag_AddScore = true;
            flag_canWork = false;

            // 出分数了，自旋状态关闭
            MonoSingleton<GameUIManager>.Instance.gamePanel.GetComponent<GamePanelCtrl>().resetSpin();
            gameCtrl.Player_SpinMode_On = false;
            gameCtrl.Enemy_SpinMode_On = false;
            gameCtrl.Player_SpinLabelShow = false;
            gameCtrl.Enemy_SpinLabelShow = false;

            // 消掉自己的浴火凤凰
            gameCtrl.ClearPingPong();
        }
    }

    #region 球拍回调集合
    private void DisablePaddleTrigger()
    {
        playerMoveCtrl.disableTrigger();
        enemyCtrl.disableTrigger();
    }

    private void EnablePlayerPaddleTrigger()
    {
        playerMoveCtrl.enableTrigger();
    }

    private void EnableEnemyPaddleTrigger()
    {
        enemyCtrl.enableTrigger();
    }
    #endregion


    #region 状态切换
    /*-------------------------------------
     * 发抢
     * -------------------------------------*/
    // 点击方式：
    public void changeStateToFaqiuDianji_Player(float value)
    {
        state = BallState.FaqiuPlayer;
        Is_MoveUpDown = false;
        X_angle = value;

        MonoSingleton<GameUIManager>.Instance.isIncreasePlayer = true;

        AddForce_FaqiuPlayer(true);
    }

    // 滑动方式：
    public void changeStateToFaqiuHuadong_Player(Vector3 des, float value)
    {
        state = BallState.FaqiuPlayer;
        Is_MoveUpDown = false;
        desFingerMove = des;
        X_angle = value;

        MonoSingleton<GameUIManager>.Instance.isIncreasePlayer = true;

        AddForce_FaqiuPlayer(false);
    }

    // 方法进行抽出，同时进行工具箱封装
    private void AddForce_FaqiuPlayer(bool dianJI)
    {
        rig.isKinematic = false;
        float _x_Angle = X_angle;
        // 保证在桌面上:（0.2 ： 桌面长度的1/20）
        _x_Angle = Mathf.Clamp(_x_Angle, -0.2f, 0.2f);

        // 发抢
        if (dianJI)
        {
            KickBallFaqiu_Player(new Vector3(myTransform.position.x + _x_Angle, tableTopHeight, 0f));
        }
        else
        {
            KickBallFaqiu_Player(new Vector3(desFingerMove.x, tableTopHeight, 0f));
        }

        //下落时  发球方向不在发生变化
        Move_dir_back = false;
        Move_dir_forward = true;
#if UNITY_EDITOR

#else
        if (GameData.vibrateOn)
        {
            Handheld.Vibrate();
        }
#endif
        audioCtrl.playWhichClip(AudioName.paddle);
        state = BallState.DuringMove;
    }




    // 敌人发抢(竖直反弹)
    public void changeStateToFaqiu_Enemy()
    {
        state = BallState.FaqiuEnemy;
        Is_MoveUpDown = false;

        MonoSingleton<GameUIManager>.Instance.isIncreaseEnemy = true;

        AddForce_FaqiuEnemy();
    }

    private void AddForce_FaqiuEnemy()
    {
        rig.isKinematic = false;
        //控制抽筋水平方向飞出--差异化
        During_jiqiu_Judge_x = Random.Range((myTransform.position.x + 0.9f) * -(0.3f - 0.15f) / 0.9f, 
            (myTransform.position.x + 0.9f) * -(0.3f - 0.15f) / 0.9f + 0.3f);

        //保证桌面不会睡到播放器第次乒乓球发抢起点
        KickBallFaqiu_Enemy(new Vector3(myTransform.position.x + During_jiqiu_Judge_x, tableTopHeight, Z_enemy_faqiu));
        //下落时  发球方向不在发生变化
        Move_dir_forward = false;
        Move_dir_back = true;
        audioCtrl.playWhichClip(AudioName.paddle);
        state = BallState.DuringMove;
    }


    /*-------------------------------------
    * 击球
    * -------------------------------------*/
    //滑动方式： 点---玩家（其中穿件特定泛绳方法，增加传参个数，滑动值效果逐渐减弱）
    public void changeStateToAddForce_Player(Vector3 des)
    {
        state = BallState.AddForcePlayer;
        desFingerMove = des;

        MonoSingleton<GameUIManager>.Instance.isIncreasePlayer = true;

        AddForce_JiqiuPlayer();
    }

    private void AddForce_JiqiuPlayer()
    {

        gameCtrl.Enemy_SpinMode_On = false;

        //通过差异化传递值对球纬度的点实例化
        //敌人为中心路线
        targetPos = _targetPos.SetTargetPos(desFingerMove.x, tableTopHeight, desFingerMove.z);

        if (gameCtrl.Player_SpinMode_On)
        {
            if (!trailRender.enabled)
            {
                trailRender.enabled = true;
            }
            flag_playerSpin = true;
            KickBallJiqiu_Spin_Player(targetPos, H_ji_highest);

            //赋值后自旋归位
            gameCtrl.playerSpinModeRest();
        }
        else
        {
            if (trailRender.enabled)
            {
                trailRender.enabled = false;
            }
            //正常反弹轨迹
            spin.x = 0;
            flag_playerSpin = false;
            KickBallJiqiu_Player(targetPos, H_ji_highest);
        }


        //下落时  发球方向不在发生变化
        Move_dir_back = false;
        Move_dir_forward = true;
#if UNITY_EDITOR

#else
        if (GameData.vibrateOn)
        {
            Handheld.Vibrate();
        }
#endif
        audioCtrl.playWhichClip(AudioName.paddle);
        state = BallState.DuringMove;
    }

    //电脑击球
    public void changeStateToAddForce_Enemy()
    {
        state = BallState.AddForceEnemy;
        MonoSingleton<GameUIManager>.Instance.isIncreaseEnemy = true;
        AddForce_JiqiuEnemy();
    }

    private void AddForce_JiqiuEnemy()
    {
        During_jiqiu_Judge_x = MathUtil.RandomNum(minBase, -minBase);

        targetPos = _targetPos.SetTargetPos(During_jiqiu_Judge_x, tableTopHeight, Z_player);
        Move_dir_forward = false;
        Move_dir_back = true;

        if (gameCtrl.changeEnemySpinState())
        {
            if (!trailRender.enabled)
            {
                trailRender.enabled = true;
            }
            KickBallJiqiu_Spin_Enemy(targetPos, H_ji_highest);
        }
        else
        {
            if (trailRender.enabled)
            {
                trailRender.enabled = false;
            }
            spin.x = 0;
            KickBallJiqiu_Enemy(targetPos, H_ji_highest);
        }
        audioCtrl.playWhichClip(AudioName.paddle);
        state = BallState.DuringMove;
    }
    #endregion

    #region 各种参数
    private void resetValue()
    {
        //等级提高，抽筋变高，速度变快，偏离范围变大
        H_ji_highest = 1.7f;   //最高为2.5，顶端到桌面高度约为2.0
        Z_enemy = 1.1f;
        Z_player = 0.15f;
        switch (GameData.gameLevel)
        {
            case 0:
                g = 9.3195f;
                H_ji_highest = H_ji_highest;
                Z_enemy = Z_enemy;
                Z_player = Z_player;
                break;
            //80%  30%
            case 1:
                g = 13.734f;
                H_ji_highest += 0.08f;
                Z_enemy += 0.06f;
                Z_player -= 0.1f;
                break;
            //80%  35%
            case 2:
                g = 17.658f;
                H_ji_highest += 0.15f;
                Z_enemy += 0.12f;
                Z_player -= 0.2f;
                break;
        }
        spin.x = 0;
        spin.y = -g;

        t_faqiuHeight = Mathf.Sqrt(2 * (H_faqiu_height - tableTopHeight - ballRadius) / (g));    //发抢高度：自定义
        t_jiqiuHeight = Mathf.Sqrt(2 * (H_ji_highest - tableTopHeight - ballRadius) / (g));    //挑战球高度：自定义
        h = 0f;
        t = 0f;
        Sx = 0f;
        Sz = 0f;
        Vx_spin = 0f;
        t_Total = 0f;
    }

    private void _challengeResetValue()
    {
        g = 9.32f + Mathf.Clamp01(gameCtrl.playerScore * 0.02f) * 8.338f;
        H_ji_highest = 1.7f + Mathf.Clamp01(gameCtrl.playerScore * 0.02f) * 0.15f;
        Z_enemy = 1.1f + Mathf.Clamp01(gameCtrl.playerScore * 0.02f) * 0.12f;
        Z_player = 0.15f - Mathf.Clamp01(gameCtrl.playerScore * 0.02f) * 0.2f;
        spin.x = 0;
        spin.y = -g;

        t_faqiuHeight = Mathf.Sqrt(2 * (H_faqiu_height - tableTopHeight - ballRadius) / (g));    //发抢高度：自定义
        t_jiqiuHeight = Mathf.Sqrt(2 * (H_ji_highest - tableTopHeight - ballRadius) / (g));    //挑战球高度：自定义
        h = 0f;
        t = 0f;
        Sx = 0f;
        Sz = 0f;
        Vx_spin = 0f;
        t_Total = 0f;

        minBase = -0.6f - Mathf.Clamp(gameCtrl.playerScore * 0.002f, 0, 0.1f);
    }

    #endregion

    #region 桌面落点计算
    /*-------------------------------------
     * 发抢（以玩家为主）
     * -------------------------------------*/

    // 人发完抢的调用（抛物线，只考虑 x、z 轴运动）
    //发抢点:以自己为主体
    private void KickBallFaqiu_Player(Vector3 desPos)
    {
        myTransform.LookAt(_lookTarget.SetTargetPos(desPos.x, myTransform.position.y, desPos.z));
        h = myTransform.position.y - tableTopHeight;
        t = Mathf.Sqrt(2 * h / g);
        Sx = desPos.x - myTransform.position.x;
        Vx = Sx / t;
        Sz = desPos.z - myTransform.position.z;
        Vz = Sz / t;
        rig.velocity = velocity.SetVel(Vx, 0, Vz);
    }

    //发抢第一阶段落点
    private void KickBallToDes_stage01_Player(Vector3 desPos, float highestY)
    {
        myTransform.LookAt(_lookTarget.SetTargetPos(desPos.x, myTransform.position.y, desPos.z));
        reTargetDes = (Z_enemy_faqiu - myTransform.position.z) / (desPos.z - myTransform.position.z);
        desPos = myTransform.position + reTargetDes * (desPos - myTransform.position);
                                                                                      //到对方桌面落点   -----特殊----没有考虑X值偏离
        Sz = desPos.z - myTransform.position.z;
        Vz = Sz / (2 * t_faqiuHeight);
        Vy = g * t_faqiuHeight;
        rig.velocity = velocity.SetVel(Vx, Vy, Vz);

        enemyCtrl.setDes(myTransform.position.x + Vx * (2 - myTransform.position.z) / Vz);
    }

    //发抢第二阶段落点
    private void KickBallToDes_stage02_Player(Vector3 desPos, float highestY)
    {
        myTransform.LookAt(_lookTarget.SetTargetPos(desPos.x, myTransform.position.y, desPos.z));
        rig.velocity = velocity.SetVel(Vx, Vy, Vz);
    }

    /*-------------------------------------
     * 击球（以玩家为主）
     * -------------------------------------*/
    // 人拦截球的调用（抛物线，x、z、y 轴运动）
    //击球
    private void KickBallJiqiu_Player(Vector3 desPos, float highestY)
    {
        myTransform.LookAt(_lookTarget.SetTargetPos(desPos.x, myTransform.position.y, desPos.z));
        h = highestY - myTransform.position.y;
        if (h > 0)
        {
            t = Mathf.Sqrt(2 * h / g);
            Sx = desPos.x - myTransform.position.x;
            Sz = desPos.z - myTransform.position.z;
            Vx = Sx / (t + t_jiqiuHeight);
            Vz = Sz / (t + t_jiqiuHeight);
            rig.velocity = velocity.SetVel(Vx, g * t, Vz);
        }
        else
        {
            t = Mathf.Sqrt(2 * (myTransform.position.y - tableTopHeight) / g);
            Sx = desPos.x - myTransform.position.x;
            Sz = desPos.z - myTransform.position.z;
            Vx = Sx / t;
            Vz = Sz / t;
            rig.velocity = velocity.SetVel(Vx, 0, Vz);
        }

        t_Total = (2 - myTransform.position.z) / Vz;

        enemyCtrl.setDes(myTransform.position.x + Vx * t_Total);
    }

    // Spin球 Player
    private void KickBallJiqiu_Spin_Player(Vector3 desPos, float highestY)
    {
        // DESpos---决定X轴速度
        // Vx---决定加速度
        // spin.x---决定坠落高度
        // Vx_spin---决定优弧落地点
        // 说白了，spin.x只决定坠落高度
        // 优弧的落地点由Vx_spin决定：
        // Vx_spin是由DESpos和spin.x量化出来的，但不是整合数值，
        // 最终优弧落地点由Vx_spin决定

        h = highestY - myTransform.position.y;
        if (h > 0)
        {
            t = Mathf.Sqrt(2 * h / g);
            Sx = desPos.x - myTransform.position.x;
            Vx = Sx / (t + t_jiqiuHeight);
            spin.x = 2 * Sx / Mathf.Pow((t + t_jiqiuHeight), 2);
            if (spin.x >= 0)
            {
                spin.x = Mathf.Clamp(spin.x, 1f, 4.5f);
            }
            else
            {
                spin.x = Mathf.Clamp(spin.x, -4.5f, -1f);
            }
            Vx_spin = spin.x * (t + t_jiqiuHeight);
            Sz = desPos.z - myTransform.position.z;
            Vz = Sz / (t + t_jiqiuHeight);
            rig.velocity = velocity.SetVel(0, g * t, Vz);
        }
        else
        {
            t = Mathf.Sqrt(2 * (myTransform.position.y - tableTopHeight) / g);
            Sx = desPos.x - myTransform.position.x;
            spin.x = 2 * Sx / Mathf.Pow(t, 2);
            if (spin.x >= 0)
            {
                spin.x = Mathf.Clamp(spin.x, 1f, 4.5f);
            }
            else
            {
                spin.x = Mathf.Clamp(spin.x, -4.5f, -1f);
            }
            Vx_spin = spin.x * (t);
            Sz = desPos.z - myTransform.position.z;
            Vz = Sz / t;
            rig.velocity = velocity.SetVel(0, 0, Vz);
        }
        myTransform.LookAt(_lookTarget.SetTargetPos(Vx, myTransform.position.y, Vz));

        t_Total = (2 - myTransform.position.z) / Vz;
        enemyCtrl.setDes(myTransform.position.x + spin.x * t_Total * t_Total / 2);
    }


    // 落点库
    private void KickBallToDes_spin_Player(Vector3 desPos, float highestY)
    {
        myTransform.LookAt(_lookTarget.SetTargetPos(desPos.x, myTransform.position.y, desPos.z));
        rig.velocity = velocity.SetVel(Vx_spin, g * t_faqiuHeight, Vz);
    }
    #endregion

    #region 敌人的落点计算
    /*-------------------------------------
    * 发抢（以敌人为主）
    * -------------------------------------*/

    // 电脑发完抢的调用（抛物线，只考虑 x、z 轴运动）
    private void KickBallFaqiu_Enemy(Vector3 desPos)
    {
        myTransform.LookAt(_lookTarget.SetTargetPos(desPos.x, myTransform.position.y, desPos.z));
        h = myTransform.position.y - tableTopHeight;
        t = Mathf.Sqrt(2 * h / g);
        Sx = desPos.x - myTransform.position.x;
        Vx = Sx / t;
        Sz = desPos.z - myTransform.position.z;
        Vz = Sz / t;
        rig.velocity = velocity.SetVel(Vx, 0, Vz);
    }

    //发抢第一阶段落点
    private void KickBallToDes_stage01_Enemy(Vector3 desPos, float highestY)
    {
        myTransform.LookAt(_lookTarget.SetTargetPos(desPos.x, myTransform.position.y, desPos.z));
        reTargetDes = (Z_player_faqiu - myTransform.position.z) / (desPos.z - myTransform.position.z);
        desPos = myTransform.position + reTargetDes * (desPos - myTransform.position);
                                                                                      //到对方桌面落点   -----特殊----没有考虑X值偏离
        Sz = desPos.z - myTransform.position.z;
        Vz = Sz / (2 * t_faqiuHeight);
        Vy = g * t_faqiuHeight;
        rig.velocity = velocity.SetVel(Vx, Vy, Vz);
    }

    //发抢第二阶段落点
    private void KickBallToDes_stage02_Enemy(Vector3 desPos, float highestY)
    {
        myTransform.LookAt(_lookTarget.SetTargetPos(desPos.x, myTransform.position.y, desPos.z));
        rig.velocity = velocity.SetVel(Vx, Vy, Vz);
    }


    /*-------------------------------------
     * 击球（以敌人为主）
     * -------------------------------------*/

    // 电脑拦截球
    private void KickBallJiqiu_Enemy(Vector3 desPos, float highestY)
    {
        myTransform.LookAt(_lookTarget.SetTargetPos(desPos.x, myTransform.position.y, desPos.z));
        h = highestY - myTransform.position.y;
        if (h > 0)
        {
            t = Mathf.Sqrt(2 * h / g);
            Sx = desPos.x - myTransform.position.x;
            Sz = desPos.z - myTransform.position.z;
            Vx = Sx / (t + t_jiqiuHeight);
            Vz = Sz / (t + t_jiqiuHeight);
            rig.velocity = velocity.SetVel(Vx, g * t, Vz);
        }
        else
        {
            t = Mathf.Sqrt(2 * (myTransform.position.y - tableTopHeight) / g);
            Sx = desPos.x - myTransform.position.x;
            Sz = desPos.z - myTransform.position.z;
            Vx = Sx / t;
            Vz = Sz / t;
            rig.velocity = velocity.SetVel(Vx, 0, Vz);
        }
    }

    // 电脑拦截球Spin
    private void KickBallJiqiu_Spin_Enemy(Vector3 desPos, float highestY)
    {
        h = highestY - myTransform.position.y;
        if (h > 0)
        {
            t = Mathf.Sqrt(2 * h / g);
            Sx = desPos.x - myTransform.position.x;
            Vx = Sx / (t + t_jiqiuHeight);
            t_Total = t + t_jiqiuHeight;
            spin.x = -(Vx / (t_Total * 0.5f));
            float V_spin = Mathf.Abs(spin.x);
            if (V_spin <= 2.5f)
            {
                spin.x = Mathf.Sign(spin.x) * 2.5f;
            }
            if (V_spin >= 4.5f)
            {
                spin.x = Mathf.Sign(spin.x) * 4.5f;
            }
            Vx_spin = Vx + spin.x * t_Total;
            Sz = desPos.z - myTransform.position.z;
            Vz = Sz / (t + t_jiqiuHeight);
            rig.velocity = velocity.SetVel(Vx, g * t, Vz);
        }
        else
        {
            t = Mathf.Sqrt(2 * (myTransform.position.y - tableTopHeight) / g);
            Sx = desPos.x - myTransform.position.x;
            Vx = Sx / t;
            t_Total = t;
            spin.x = -(Vx / (t_Total * 0.5f));
            float V_spin = Mathf.Abs(spin.x);
            if (V_spin <= 2.5f)
            {
                spin.x = Mathf.Sign(spin.x) * 2.5f;
            }
            if (V_spin >= 4.5f)
            {
                spin.x = Mathf.Sign(spin.x) * 4.5f;
            }
            Vx_spin = Vx + spin.x * t_Total;
            Sz = desPos.z - myTransform.position.z;
            Vz = Sz / t;
            rig.velocity = velocity.SetVel(Vx, 0, Vz);
        }
        myTransform.LookAt(_lookTarget.SetTargetPos(Vx, myTransform.position.y, Vz));
    }


    // 落点库
    private void KickBallToDes_spin_Enemy(Vector3 desPos, float highestY)
    {
        myTransform.LookAt(_lookTarget.SetTargetPos(desPos.x, myTransform.position.y, desPos.z));
        rig.velocity = velocity.SetVel(Vx_spin, g * t_faqiuHeight, Vz);
    }
    #endregion
}

/*
 * Turns the paddle position that PlayerPosChangeController sets each frame into player hits and
 * serves. While that controller reports a touch, Update samples the paddle position into a short
 * queue, checks whether the ball slipped through the box collider, and reads the touch phase to
 * run two serve gestures. CollideBall and FaQiuHitBall turn the averaged sample velocity into a
 * target point and pass it to BallController. SetPingPong must run before Update does anything,
 * and ClearPingPong stops this controller and the position controller together.
 */
using System.Collections.Generic;
using UnityEngine;

//挡板移动控制系统
//挡板移动是Y轴和Z轴交换
//响应变量为 Is_MoveUpDown
//(挡板移动重写)
public class PlayerMoveController : MonoBehaviour
{
    public static PlayerMoveController instance;
    private GameController gameCtrl;
    private BallController ballCtrl;
    private PlayerPosChangeController playerposchangeCtrl;
    private EnemyController enemyCtrl;
    //工作标志
    public bool flag_CanWork;
    //工作必须变量
    private Transform myTransform;
    private BoxCollider boxC;
    private Transform pingpong;
    private Rigidbody pingpongRig;
    //触发器工作标志
    private bool flag_canTrigger;

    public int colliderCount;
    //挡板状态标志,2为发球状态,3为正常状态，4即将回到1状态是反手状态
    public PlayerPaddleState state;
    //touch变量
    private Touch touch;
    //专门的position和pressure
    private Vector3 CurrentFrameFingerPos;
    private Vector3 LastFrameFingerPos;
    public float X_move;
    private bool canHitServe = false;
    private float timeBehindBall = 0f;
    /// <summary>
    /// Seconds the paddle must stay at z -0.6 or lower before a forward swing can serve;
    /// timeBehindBall is compared against it.
    /// </summary>
    private float timeNeededBehindBallToActivate = 0.2f;
    
    //记录上两帧球拍的位置
    private List<Movement> movementQueue;
    private int movementCurrentIndex;
    //这个movementQueue的队列长度，如果开太大，会导致期望速度跳变，取太小也有问题
    private int maxMovementQueueSize;

    //1.获取到球刚接触的时候的接触点
    //2.再用刚碰撞之前的球位置、刚碰撞之前的球拍位置、刚碰撞之后的球位置来计算预期的接触点,用于计算tunnel
    private Vector3 prevBallPosition;
    /// <summary>
    /// Ball and paddle positions from the previous tunnel check; together they span the motion that
    /// the raycasts test.
    /// </summary>
    private Vector3 prevMyPosition;
    private Vector3 ballPos = Vector3.zero;

    private Vector3 fingerSpeed = Vector3.zero;
    private Vector3 desPos = Vector3.zero;
    private Vector3 normalized = Vector3.zero;

    //帧数据传送
    private Movement movement;
    /// <summary>
    /// Only the x bounds are read: x speed is clamped to ±3.5, and 3.5 also scales that speed into
    /// a table offset.
    /// </summary>
    private Vector3Range speedRange;
    /// <summary>
    /// Target x is clamped to ±tableWidth; tableLength is the target z for a return flagged as
    /// illegal.
    /// </summary>
    private const float tableWidth = 1.1f;
    private const float tableLength = 2f;
    private Vector3 ballPosition = Vector3.zero;
    private Vector3 myPosition = Vector3.zero;
    private Vector3 forward = Vector3.zero;
    private Vector3 direction = Vector3.zero;
    //丢出去的小球的检测变量
    private RaycastHit hitCheck;

    private void Awake()
    {
        instance = this;
        myTransform = transform;
        boxC = myTransform.GetComponent<BoxCollider>();

        //movement结构体变量存储坐标
        movementQueue = new List<Movement>();
        movementCurrentIndex = 0;
        // With a limit of 3 the queue keeps at most two samples, because
        // AddPositionToMovementQueue trims as soon as the limit is reached.
        maxMovementQueueSize = 3;

        //确认速度上下界
        speedRange.min = new Vector3(-3.5f, 0, 0);
        speedRange.max = new Vector3(3.5f, 0, 10f);

        reset();
        //自身基础变量初始化完成,变为reset状态
        state = PlayerPaddleState.Reset;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Other singletons are read here, after the Awake calls that set them.
        ballCtrl = BallController.instance;
        gameCtrl = GameController.instance;
        playerposchangeCtrl = PlayerPosChangeController.instance;
        enemyCtrl = EnemyController.instance;
        colliderCount = 0;
    }

    private void test()
    {
        ballCtrl.changeStateToFaqiuDianji_Player(X_move);
    }

    /// <summary>
    /// Rebases both finger positions on the paddle's current spot and disarms the serve, so the
    /// next touch measures its push from here.
    /// </summary>
    private void reset()
    {
        CurrentFrameFingerPos = myTransform.position;
        LastFrameFingerPos = CurrentFrameFingerPos;
        canHitServe = false;
        timeBehindBall = 0f;
        ballPos = Vector3.zero;
        fingerSpeed = Vector3.zero;
        desPos = Vector3.zero;
        normalized = Vector3.zero;

        ballPosition = Vector3.zero;
        myPosition = Vector3.zero;
        forward = Vector3.zero;
        direction = Vector3.zero;
    }

    //小球tunnel检测出现就触发碰撞
    private void CheckIfBallTunneledThrough()
    {
        // Comparing dot products with the paddle's forward shows which side of the paddle plane
        // the ball is on. The rays are only cast once the ball is already ahead of the paddle.
        ballPosition = pingpong.position;
        myPosition = myTransform.position;
        forward = myTransform.forward;
        forward.Normalize();
        //两点的投影，小球短时间运动在前面说明穿过去了
        if (Vector3.Dot(ballPosition, forward) > Vector3.Dot(myPosition, forward))
        {
            //小球tunnel只有两种可能，一种是前球在某处，后球已经穿过板子
            //另外一种情况是拍子自己碰到小球还tunnel
            direction = prevBallPosition - ballPosition;
            // The search length adds both movements since the last check, covering ball and paddle
            // closing in from opposite sides.
            float distance = Vector3.Distance(myPosition, prevMyPosition) + Vector3.Distance(ballPosition, prevBallPosition);
            direction.Normalize();
            //没有移动
            if (direction.sqrMagnitude == 0f)
            {
                // Normalize leaves a zero vector when the ball did not move, so the paddle's own
                // motion is used instead. If both are still, no ray is cast.
                direction = myPosition - prevMyPosition;
                direction.Normalize();
            }
            // Casts from the ball back along its path against this box collider only; a hit within
            // distance means the ball crossed the paddle.
            if (direction.sqrMagnitude > 0f && boxC.Raycast(new Ray(ballPosition, direction), out hitCheck, distance))
            {
                CollideBall();
            }
            else
            {
                Vector3 paddleDirection = myPosition - prevMyPosition;
                paddleDirection.Normalize();
                // As a fallback, sweeps from the ball's previous spot along the paddle's motion,
                // catching a paddle that swept over a nearly still ball.
                if (paddleDirection.sqrMagnitude > 0f && boxC.Raycast(new Ray(prevBallPosition, paddleDirection), out hitCheck, distance))
                {
                    CollideBall();
                }
            }
        }
        // Stored on every call, so each check spans exactly one frame.
        prevBallPosition = ballPosition;
        prevMyPosition = myPosition;
    }

    //movement中添加坐标信息，没有严格的普物基础 mathf.deltatime怪异的帧数设置导致出现很多多余的坐标，会对目的速度产生跳变，防止手指边缘的过小位移导致目的速度失效
    private void AddPositionToMovementQueue(Vector3 position,float deltaTime)
    {
        movement.position = position;
        movement.deltaTime = deltaTime;
        movementQueue.Add(movement);
        // Trims the oldest sample when the limit is reached; for example, 2 samples plus one added
        // makes 3, which is trimmed back to 2.
        if (movementQueue.Count >= maxMovementQueueSize)
        {
            movementQueue.RemoveRange(0, 1);
        }
    }

    private void Update()
    {
        if (!flag_CanWork || GameUIManager.Instance.isShowWarning)
        {
            return;
        }
        if (playerposchangeCtrl.madeTouch)
        {
            // Samples are timed with Time.fixedDeltaTime even though they are taken in Update, so
            // derived speeds are per that fixed step.
            AddPositionToMovementQueue(myTransform.position, Time.fixedDeltaTime);
            CheckIfBallTunneledThrough();
            touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                CurrentFrameFingerPos = myTransform.position;
                // X_move, the sideways shift since the last recorded position, is passed to both
                // serve calls.
                X_move = CurrentFrameFingerPos.x - LastFrameFingerPos.x;
                //玩家发球时，手指向前推出一定距离即点击发球
                if (BallController.Is_MoveUpDown && gameCtrl.player_order)
                {
                    // Tap serve: the paddle must be within x -0.8..0.8 and at least 0.2 further in
                    // z than the last recorded position. For example, moving from z -0.9 to -0.6
                    // serves, while moving to -0.75 only rebases.
                    if (CurrentFrameFingerPos.x <= 0.8f && CurrentFrameFingerPos.x >= -0.8f && CurrentFrameFingerPos.z - LastFrameFingerPos.z >= 0.2f)
                    {
                        ballCtrl.changeStateToFaqiuDianji_Player(X_move);
                    }
                    else
                    {
                        LastFrameFingerPos = myTransform.position;
                    }
                }
            }
            else if (touch.phase == TouchPhase.Moved)
            {
                LastFrameFingerPos = myTransform.position;
                if (BallController.Is_MoveUpDown && gameCtrl.player_order)
                {
                    //挡板在球后停留足够时间才能发球
                    if (myTransform.position.z <= -0.6f)
                    {
                        timeBehindBall += Time.deltaTime;
                    }
                    else
                    {
                        timeBehindBall = 0f;
                    }
                    if (timeBehindBall > timeNeededBehindBallToActivate)
                    {
                        canHitServe = true;
                    }
                    if (canHitServe)
                    {
                        // Reaching z -0.4 tries the serve. If the forward speed is too low, the
                        // serve stays armed and is retried on later Moved frames.
                        if (myTransform.position.z >= -0.4f)
                        {
                            FaQiuHitBall();
                        }
                    }
                }
            }
            else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                reset();
            }
        }
    }

    //接发球系统
    public void CollideBall()
    {
        // Any contact while the ball is at world z below -1.3 is ignored.
        if (ballCtrl.transform.position.z < -1.3f)
            return;
        // flag_canTrigger makes each return one-shot. It is cleared after the hand-off, and
        // enableTrigger must set it again before another hit counts.
        if (flag_canTrigger)//接球
        {
            // Target x is the ball's x plus the clamped x speed scaled by 1.1/3.5; for example,
            // 3.5 adds 1.1 and 1.75 adds 0.55. The result is then clamped to ±1.1, and target y
            // stays 0.
            ballPos = pingpong.position;
            fingerSpeed = Vector3.zero;
            desPos = Vector3.zero;
            // Averages the per-sample velocities. With two samples this is (p1 - p0) / dt; with
            // fewer than two, the speed stays zero.
            for (int i = 0; i < movementQueue.Count - 1; i++)
            {
                fingerSpeed += (movementQueue[i + 1].position - movementQueue[i].position) / movementQueue[i + 1].deltaTime / (movementQueue.Count - 1);
            }

            //手指输出方向判定为一个单元向量
            normalized = fingerSpeed.normalized;

            //手指s速度dx均值跟随当前x坐标时刻
            fingerSpeed.x = Mathf.Clamp(fingerSpeed.x, speedRange.min.x, speedRange.max.x);
            //手速dx平均值减去此时球的x坐标可得网球的dx坐标
            desPos.x = ballPos.x + fingerSpeed.x * tableWidth / speedRange.max.x;
            //防止出界再一次给网球的dx坐标稳压
            desPos.x = Mathf.Clamp(desPos.x, -tableWidth, tableWidth);
            //敌手非法，强行触发敌手回发球到我方
            if (myTransform.localPosition.z >= -0.3f)
            {
                // A return made with the paddle at local z -0.3 or further forward is flagged on
                // EnemyController and aimed at z 2.
                enemyCtrl.flag_IllegalBall = true;
                desPos.z = tableLength;
            }
            //速度差*时间再随着距离加远而增大
            else
            {
                // Otherwise target depth follows paddle depth: local z -1.0 gives 1.6 - 0.5 = 1.1.
                desPos.z = 1.6f + myTransform.localPosition.z * 0.5f;
            }
            //状态切换，网球处理的系统和玩家挡板系统不同
            ballCtrl.changeStateToAddForce_Player(desPos);
            flag_canTrigger = false;
        }
    }

    //还是要加速
    private void FaQiuHitBall()
    {
        // Uses the same velocity average as CollideBall, but the x offset is scaled by a further
        // 0.2, so full sideways speed shifts the target by only 0.22.
        ballPos = pingpong.position;
        fingerSpeed = Vector3.zero;
        desPos = Vector3.zero;

        for (int i = 0; i < movementQueue.Count - 1; i++)
        {
            fingerSpeed += (movementQueue[i + 1].position - movementQueue[i].position) / movementQueue[i + 1].deltaTime / (movementQueue.Count - 1);
        }
        //手指输出方向判定为一个单元向量
        normalized = fingerSpeed.normalized;

        //手指s速度dx均值跟随当前x坐标时刻
        fingerSpeed.x = Mathf.Clamp(fingerSpeed.x, speedRange.min.x, speedRange.max.x);
        //手速dx平均值减去此时球的x坐标可得网球的dx坐标
        desPos.x = ballPos.x + fingerSpeed.x * tableWidth *0.2f / speedRange.max.x;
        // When the unit direction's x is within -0.2..0.2, the target x is set to 0 instead of
        // being offset from the ball.
        if (normalized.x <= 0.2f && normalized.x >= -0.2f)
        {
            desPos.x = 0;
        }
        //防止出界再一次给网球的dx坐标稳压
        desPos.x = Mathf.Clamp(desPos.x, -tableWidth, tableWidth);
        
        // A 0.02 z step over a 0.02 s sample gives a forward speed of 1.0, which serves; anything
        // below 0.7 does not.
        if (fingerSpeed.z >= 0.7f)
        {
            //挡板从盖帽半场变为璇p甩球状态
            ballCtrl.changeStateToFaqiuHuadong_Player(desPos,X_move);
            //2->3
            state = PlayerPaddleState.FickBall;
            // Disarming here means the next serve needs a fresh wait behind the ball.
            timeBehindBall = 0f;
            canHitServe = false;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Any collider entering the trigger calls this; the z check and flag_canTrigger inside
        // decide whether it counts.
        CollideBall();
    }

    public void ClearPingPong()
    {
        flag_CanWork = false;
        playerposchangeCtrl.flag_CanWork = false;
        flag_canTrigger = false;
    }

    public void SetPingPong()
    {
        // The ball and its rigidbody are fetched from GameController once and reused in later
        // rounds.
        if (pingpong == null)
        {
            pingpong = gameCtrl.pingpong;
            pingpongRig = gameCtrl.pingpongRig;
        }
        // Seeding the previous positions stops the first tunnel check from spanning back to a
        // stale position.
        prevBallPosition = pingpong.position;
        prevMyPosition = myTransform.position;
        state = PlayerPaddleState.Reset;
        reset();
        // Hits stay off until enableTrigger is called; this call only starts the per-frame work.
        flag_CanWork = true;
        playerposchangeCtrl.flag_CanWork = true;
    }

    public void disableTrigger()
    {
        flag_canTrigger = false;
    }

    public void enableTrigger()
    {
        flag_canTrigger = true;
    }
}

/*
 * Drives the computer opponent's paddle as a state machine of DOTween moves. SetPingPong starts a
 * round. When the opponent serves, a random serve x is chosen and, 1.5 s later, the paddle slides
 * to it, rises to the serve point, asks the ball controller to serve, then returns home. During a
 * rally setDes gives a target x to chase. A trigger hit tells the ball controller to apply force,
 * after which the paddle returns. Each tween's OnComplete sets the next state and calls
 * CalculateMove again, while Update tilts the paddle from its x.
 */
using DG.Tweening;
using UnityEngine;

public class EnemyController : MonoBehaviour
{

    public static EnemyController instance;

    private EnemyPaddlleState state;
    private GameController gameCtrl;
    private BallController ballCtrl;
    public bool flag_CanWork = false;
    private Transform myTransform;
    private Transform mainCamTransform;

    private PaddlePosTurn rotRange;
    private Vector3 targetRot;

    //The ball
    private Transform pingpong;
    private Rigidbody pingpongRig;

    private float X_Move;
    private float pingpongPosX;
    private int fuzhu_a;

    private float DesPosX;
    /// <summary>
    /// Tween durations in seconds, set in Awake. They shrink as gameLevel and oppCountry grow, so
    /// stronger opponents move faster.
    /// </summary>
    private float sensitivityTimeMoveToInitPosDicLevel;

    private float sensitivityTimeMoveFaQiuDicLevel;
    private float sensitivityTimeMoveToDesPosDicLevel;

    /// <summary>
    /// Set by enableTrigger and cleared after one hit, so a single pass of the ball through the
    /// paddle counts only once.
    /// </summary>
    private bool flag_canTrigger = false;
    private bool flag_enterPaddle = false;
    private float timeToBack;

    public bool flag_IllegalBall = false;

    public void ClearPingPong()
    {
        // KillAll stops every DOTween tween, not only this paddle's. The pending serve Invoke is
        // cancelled so it cannot fire after the round is cleared.
        DOTween.KillAll();
        CancelInvoke("changeFlagSelfFaqiu");
        flag_CanWork = false;
        flag_canTrigger = false;
        flag_enterPaddle = false;
        flag_IllegalBall = false;
        state = EnemyPaddlleState.Null;
    }

    public void SetPingPong()
    {
        if (pingpong == null)
        {
            pingpong = gameCtrl.pingpong;
            pingpongRig = gameCtrl.pingpongRig;
        }
        flag_CanWork = true;
        // Only the serving side picks a serve x and schedules the serve for 1.5 s later; otherwise
        // the Null state slides the paddle to x 0.
        if (gameCtrl.enemy_order)
        {
            setDesX();
            Invoke("changeFlagSelfFaqiu", 1.5f);
        }
        else
            state = EnemyPaddlleState.Null;
        CalculateMove();
    }

    void changeFlagSelfFaqiu()
    {
        //不管其他模块叫我发球不发球，我做好我自己要做的发球动作
        state = EnemyPaddlleState.faqiuMoveX;
        CalculateMove();
    }

    void Awake()
    {
        instance = this;
        myTransform = transform;
        mainCamTransform = Camera.main.transform;

        rotRange.min = new Vector3(0, 170, -110);
        rotRange.max = new Vector3(0, 190, 110);
        targetRot = Vector3.zero;

        // Example: gameLevel 1 and oppCountry 2 give 1.5 - 0.3 - 0.06 = 1.14 s to return home.
        sensitivityTimeMoveToInitPosDicLevel = 1.5f - GameData.gameLevel * 0.3f - GameData.oppCountry * 0.030f;
        sensitivityTimeMoveFaQiuDicLevel = 1.3f - GameData.gameLevel * 0.1f;
        if (GameData.gameLevel <= 1)
        {
            // Example: level 0 with oppCountry 0 gives 1.7 s, while level 2 with oppCountry 5 uses
            // the else branch and gives 1.7 - 0.8 - 0.1 = 0.8 s.
            sensitivityTimeMoveToDesPosDicLevel = 1.7f - GameData.gameLevel * 0.6f - GameData.oppCountry * 0.04f;
        }
        else
        {
            sensitivityTimeMoveToDesPosDicLevel = 1.7f - GameData.gameLevel * 0.4f - GameData.oppCountry * 0.020f;
        }
        if (WhichScene.isChallengeScene())
        {
            sensitivityTimeMoveToDesPosDicLevel = 0.1f;
        }

        X_Move = 100f;
        fuzhu_a = 0;

        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);
    }

    void Start()
    {
        gameCtrl = GameController.instance;
        ballCtrl = BallController.instance;
    }

    public void PauseMove()
    {
        myTransform.DOPause();
    }

    public void ResumeMove()
    {
        myTransform.DOPlay();
    }

    void CalculateMove()
    {
        switch (state)
        {
            case EnemyPaddlleState.Null:
                myTransform.DOKill();
                myTransform.DOMoveX(0, 0.1f);
                break;
            case EnemyPaddlleState.faqiuMoveX:
                myTransform.DOKill();
                // DOKill first stops any tween still running so two moves do not fight. On
                // completion the machine advances to faqiuMoveYZ.
                myTransform.DOLocalMoveX(X_Move, sensitivityTimeMoveFaQiuDicLevel).OnComplete(() =>
                    {
                        state = EnemyPaddlleState.faqiuMoveYZ;
                        CalculateMove();
                    });
                break;
            case EnemyPaddlleState.faqiuMoveYZ:
                myTransform.DOLocalMove(new Vector3(myTransform.position.x, 1.5f, 1.8f), 0.3f)
                  .OnComplete(() =>
                  {
                      // The serve is handed to the ball controller only once the paddle has
                      // reached the serve point, and then the paddle heads home.
                      ballCtrl.changeStateToFaqiu_Enemy();
                      state = EnemyPaddlleState.backToInitPos;
                      CalculateMove();
                  });
                break;
            case EnemyPaddlleState.moveToHitBall:
                // A ball beyond 2 in x, past 4 in z or below -2 in y is out of reach, so the chase
                // is dropped and the paddle returns home.
                if (pingpong.localPosition.x > 2 || pingpong.localPosition.x < -2 || pingpong.localPosition.z > 4 || pingpong.localPosition.y < -2)
                {
                    flag_enterPaddle = false;
                    state = EnemyPaddlleState.backToInitPos;
                    CalculateMove();
                    break;
                }

                //理论上是球被挡板接触，挡板回初始位置
                if (flag_enterPaddle)
                {
                    // OnTriggerEnter sets flag_enterPaddle on a hit, so this branch lifts the
                    // paddle to the serve point before sending it home.
                    myTransform.DOLocalMove(new Vector3(myTransform.position.x, 1.5f, 1.8f), 0.3f)
                      .OnComplete(() =>
                      {
                          flag_enterPaddle = false;
                          timeToBack = 0;//设置时间延迟
                          state = EnemyPaddlleState.backToInitPos;
                          CalculateMove();
                      });
                }
                else
                {
                    //挡板正常移动
                    /*跟随球移动*/
                    myTransform.DOKill();
                    // Each setDes call kills the old tween and restarts this one from the current
                    // position, so the paddle retargets mid-move.
                    myTransform.DOLocalMoveX(DesPosX, sensitivityTimeMoveToDesPosDicLevel);
                }

                break;
            case EnemyPaddlleState.backToInitPos:
                myTransform.DOKill();
                myTransform.DOLocalMove(new Vector3(0, 1.55f, 2f), sensitivityTimeMoveToInitPosDicLevel);
                break;
            default:
                break;
        }
    }

    void Update()
    {
        if (!flag_CanWork)
            return;

        targetRot.x = rotRange.min.x;
        // Local x from -0.45 to 0.45 maps linearly onto yaw 170..190 and roll -110..110. For
        // example, x 0 gives (0, 180, 0) and x 0.45 gives (0, 190, 110), with values beyond that
        // range clamped.
        targetRot.y = rotRange.min.y + (myTransform.localPosition.x + 0.45f) * (rotRange.max.y - rotRange.min.y) / 0.9f;
        targetRot.y = Mathf.Clamp(targetRot.y, rotRange.min.y, rotRange.max.y);

        targetRot.z = rotRange.min.z + (myTransform.localPosition.x + 0.45f) * (rotRange.max.z - rotRange.min.z) / 0.9f;
        targetRot.z = Mathf.Clamp(targetRot.z, rotRange.min.z, rotRange.max.z);

        myTransform.eulerAngles = targetRot;
    }

    void setDesX()
    {
        // The int draw covers 0..49. Values 0–20 (21 of 50) serve far left, 21–25 and 26–30 (5
        // each) serve to mid-left or mid-right, and 31–49 (19) serve far right.
        fuzhu_a = Random.Range(0, 50);
        if (fuzhu_a >= 0 && fuzhu_a <= 20)
        {
            X_Move = Random.Range(-0.9f, -0.5f);
        }
        else if (fuzhu_a > 20 && fuzhu_a <= 30)
        {
            if (fuzhu_a > 20 && fuzhu_a <= 25)
            {
                X_Move = Random.Range(-0.8f, -0.2f);
            }
            else
            {
                X_Move = Random.Range(0.2f, 0.8f);
            }

        }
        else
        {
            X_Move = Random.Range(0.5f, 0.9f);
        }
    }

    public void setDes(float target)
    {
        DesPosX = target;
        if (WhichScene.isChallengeScene())
        {
            // The target x is clamped to ±0.85 on the normal table and to ±5 in the challenge
            // scenes.
            DesPosX = Mathf.Clamp(DesPosX, -5, 5);
        }
        else
        {
            DesPosX = Mathf.Clamp(DesPosX, -0.85f, 0.85f);
        }
        float moveTime = sensitivityTimeMoveToDesPosDicLevel;
        // At level 0, 30% of targets get a 1.7 s tween so the paddle can arrive too late;
        // challenge scenes keep 0.1 s.
        if (MathUtil.isProbabilityTrue(0.3f) && GameData.gameLevel == 0)
        {
            //随机让易变得无法赶得上
            sensitivityTimeMoveToDesPosDicLevel = 1.7f;
            if (WhichScene.isChallengeScene())
            {
                sensitivityTimeMoveToDesPosDicLevel = 0.1f;
            }
        }
        state = EnemyPaddlleState.moveToHitBall;
        CalculateMove();
        // The duration is read when the tween is created inside CalculateMove, so restoring it
        // here limits the slowdown to this one move.
        sensitivityTimeMoveToDesPosDicLevel = moveTime;
    }

    #region 不属于挡板的事件回调

    void OnTriggerEnter(Collider other)
    {
        // A ball flagged illegal is ignored. After one hit the trigger stays off until
        // enableTrigger is called again.
        if (flag_canTrigger && !flag_IllegalBall)
        {
            ballCtrl.changeStateToAddForce_Enemy();
            flag_enterPaddle = true;
            flag_canTrigger = false;
            CalculateMove();
        }
    }

    public void disableTrigger()
    {
        flag_canTrigger = false;
    }

    public void enableTrigger()
    {
        flag_canTrigger = true;
    }

    #endregion 不属于挡板的事件回调
}

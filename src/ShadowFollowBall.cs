/*
 * Each frame, places a shadow object under the ball at height 1.25, and parks it at the world
 * origin whenever it should not show. While BallController.Is_MoveUpDown is set, it follows only
 * the ball's x, held at z -0.5 or 1.65 depending on player_order. Otherwise it follows both x and
 * z. It shows only while the ball's absolute x is at most 0.85 and, when following z, z is within
 * -0.5..1.65.
 */
using UnityEngine;

public class ShadowFollowBall : MonoBehaviour
{
    public static ShadowFollowBall instance;
    //控制标志
    public bool flag_CanWork;
    //球的x坐标正负无关
    private float ballPos;
    //封装
    private GameController gameCtrl;
    private Transform pingpongTransform;
    private Transform myTransform;
    // Awake is called when the script instance is being loaded.
    private void Awake()
    {
        instance = this;
        myTransform = transform;
    }
    // Start is called before the first frame update
    void Start()
    {
        gameCtrl = GameController.instance;
    }

    //取球的x和z
    private void Update()
    {
        // pingpongTransform is only set in SetPingPong, so flag_CanWork must stay off until that
        // has run.
        if (!flag_CanWork)
        {
            myTransform.position = Vector3.zero;
            return;
        }
        // Taking the absolute x gives both table edges the same 0.85 limit.
        ballPos = pingpongTransform.position.x > 0 ? pingpongTransform.position.x : pingpongTransform.position.x * -1;
        if (BallController.Is_MoveUpDown)
        {
            if (ballPos <= 0.85f)
            {
                if (gameCtrl.player_order)
                {
                    myTransform.position = new Vector3(pingpongTransform.position.x, 1.25f, -0.5f);
                }
                else
                {
                    myTransform.position = new Vector3(pingpongTransform.position.x, 1.25f, 1.65f);
                }
            }
            else
            {
                myTransform.position = Vector3.zero;
            }
        }
        else
        {
            if (ballPos <= 0.85f)
            {
                // For example, a ball at x 0.3, z 2.0 is past 1.65, so the shadow parks at the
                // origin.
                if (pingpongTransform.position.z >= -0.5f && pingpongTransform.position.z <= 1.65f)
                {
                    myTransform.position = new Vector3(pingpongTransform.position.x, 1.25f, pingpongTransform.position.z);
                }
                else
                {
                    myTransform.position = Vector3.zero;
                }
            }
            else
            {
                myTransform.position = Vector3.zero;
            }
        }
    }

    //开始游戏，取第一帧球的x和z的位置
    public void SetPingPong()
    {
        if (pingpongTransform == null)
        {
            pingpongTransform = GameController.instance.pingpong.transform;
        }
        flag_CanWork = true;
    }
    //停止游戏
    public void ClearPingPong()
    {
        flag_CanWork = false;
    }
}

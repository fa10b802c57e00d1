/*
 * Moves the paddle under the first touch. Each frame, a screen ray against layer 11 sets the
 * paddle's local x and z, and its roll follows its x. A touch that starts over UI, as
 * GameUIManager reports it, leaves the paddle still. madeTouch tells PlayerMoveController whether
 * a touch moved the paddle this frame.
 */
using UnityEngine;

public class PlayerPosChangeController : MonoBehaviour
{
    public static PlayerPosChangeController instance;

    public bool flag_CanWork;

    //必须变量
    private Transform myTransform;

    //自身变量
    //touch变量
    private Touch touch;
    private Vector2 touchPosition;
    //是否在进行受力
    public bool madeTouch;
    private Ray ray;
    public bool flagCanMovePaddle;

    //射线2
    private Ray ray1;
    private RaycastHit hit1;
    private int targetIndex;
    private Camera _mainCam;

    //边界值之类的相关值
    private PaddlePosTurn posRange;
    private PaddlePosTurn rotRange;
    private float _screenWidth;
    private float _screenHeight;
    private Vector3 targetPos;
    private Vector3 targetRot;

    private void Awake()
    {
        instance = this;
        myTransform = transform;

        // 2 to the 11th is 2048, a layer mask that selects only layer 11 for the raycast.
        targetIndex = (int)(Mathf.Pow(2, 11));
        _mainCam = Camera.main;
        flagCanMovePaddle = false;
        //参数自己调整 
        //下限
        posRange.min = new Vector3(-1.32f, 1.57f, -1.1f);
        //上限
        posRange.max = new Vector3(1.32f, 1.6f, -0.05f);
        rotRange.min = new Vector3(350f, 180f, 70f);
        rotRange.max = new Vector3(350f, 180f, 290f);

        _screenHeight = Screen.height * 0.4f;
        _screenWidth = Screen.width;

        targetPos = Vector3.zero;
        targetRot = Vector3.zero;

        // With multi-touch off, only one touch is reported, so GetTouch(0) is that finger.
        Input.multiTouchEnabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!flag_CanWork) return;
        if (Input.touchCount != 0)
        {
            touch = Input.GetTouch(0);
            touchPosition = touch.position;
            // The UI check runs only on the frame the press starts, so a drag keeps the decision
            // made at its start.
            if (Input.GetMouseButtonDown(0))
            {
                if (GameUIManager.Instance.isRaycastUI())
                {
                    flagCanMovePaddle = false;
                }
                else
                {
                    flagCanMovePaddle = true;
                }
            }
            if (flagCanMovePaddle)
            {
                Change_pos();
                // Roll maps local x linearly: x -0.6 gives 70, 0 gives 180 and 0.6 gives 290; past
                // ±0.6 the clamp holds the ends.
                targetRot.x = rotRange.min.x;
                targetRot.y = rotRange.min.y;
                //(标准 - 此时 - 上限 - 下限)球拍位置X的取值来设置
                targetRot.z = rotRange.min.z + (myTransform.localPosition.x + 0.6f) * (rotRange.max.z - rotRange.min.z) / 1.2f;
                //约束球拍旋转角度
                targetRot.z = Mathf.Clamp(targetRot.z, rotRange.min.z, rotRange.max.z);
                myTransform.eulerAngles = targetRot;
                madeTouch = true;
            }
            else
            {
                // Leaves madeTouch unchanged while a touch that began over UI is held.
                return;
            }
        }
        else
        {
            madeTouch = false;
        }
    }

    private void Change_pos()
    {
        ray1 = _mainCam.ScreenPointToRay(touchPosition);
        // Hit x is scaled by 0.9 and z is capped at 0.5; for example, a hit at x 1.0, z 0.8 gives
        // local x 0.9, z 0.5. Local y is copied from the world height.
        if (Physics.Raycast(ray1, out hit1, 1000, targetIndex))
        {
            //X轴乘一个更改系数, 此系数调整挡板的移动范围
            //约束挡板位置，添加球桌盖帽
            if (hit1.point.z <= 0.5f)
            {
                myTransform.localPosition = new Vector3(hit1.point.x * 0.9f, myTransform.position.y, hit1.point.z);
            }
            else
            {
                myTransform.localPosition = new Vector3(hit1.point.x * 0.9f, myTransform.position.y, 0.5f);
            }
            
        }
        else
        {
            // A miss keeps x and pushes z to 0.5.
            myTransform.localPosition = new Vector3(myTransform.localPosition.x, myTransform.position.y, 0.5f);
        }
    }
}

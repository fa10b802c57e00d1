/*
 * Makes the camera follow the ball sideways while its height and depth stay fixed. Update does
 * nothing until SetPingPong has fetched the ball from GameController and set flag_CanWork, and
 * ClearPingPong stops the following again. Following also needs GameData.followCameraOn.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public static CameraController instance;

    private Transform myTransform;
    private Transform pingpong;

    public bool flag_CanWork = false;

    void Awake()
    {
        instance = this;
        myTransform = transform;
    }

    void Update()
    {
        if (!flag_CanWork)
            return;

        if (GameData.followCameraOn)
        {
            // The target x is the ball's x clamped to [-0.25, 0.25], so a ball at x 0.6 gives
            // 0.25. The lerp factor deltaTime*3 closes about 3 times the gap per second, so the
            // camera eases toward the target instead of snapping to it.
            if (Mathf.Abs(pingpong.localPosition.x) <= 0.25)
            {
                myTransform.localPosition = new Vector3(Mathf.Lerp(myTransform.localPosition.x,
                              pingpong.localPosition.x,
                              Time.deltaTime * 3),
                              2.65f,
                              -2.55f);
            }
            else if (pingpong.localPosition.x > 0.25)
            {
                myTransform.localPosition = new Vector3(Mathf.Lerp(myTransform.localPosition.x,
                              0.25f,
                              Time.deltaTime * 3),
                              2.65f,
                              -2.55f);
            }
            else
            {
                myTransform.localPosition = new Vector3(Mathf.Lerp(myTransform.localPosition.x,
                              -0.25f,
                              Time.deltaTime * 3),
                              2.65f,
                              -2.55f);
            }
        }
    }

    public void ClearPingPong()
    {
        flag_CanWork = false;
    }

    public void SetPingPong()
    {
        // The ball is fetched only once and then reused in later rounds.
        if (pingpong == null)
            pingpong = GameController.instance.pingpong;
        flag_CanWork = true;
    }
}

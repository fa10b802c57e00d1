/*
 * Three seconds after Start, loads Scene_UI in the background with activation held back. A display
 * value climbs 2 per frame behind the real progress, then up to 100, and only then is the scene
 * allowed to switch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//异步API切换场景
public class LoadingController : MonoBehaviour
{
    private AsyncOperation async;
    //最终把数据传给读取进度条中间信息文本
    private int flag_jindu;
    //先记录状态，然后延时到达才能发生变化
    private float flag_displayjindu;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("ChangeScene", 3);

    }

    private void ChangeScene()
    {
        StartCoroutine("loadScene");
    }

    IEnumerator loadScene()
    {
        async = SceneManager.LoadSceneAsync("Scene_UI");
        //只有人为激活了它才有结果，沉浸式阻断场景装载
        async.allowSceneActivation = false;
        // While activation is held, Unity stops progress at 0.9, so this loop ends there rather
        // than at 1.
        while (async.progress < 0.9f)
        {
            flag_jindu = (int)(async.progress * 100);

            // The display value catches up with the real percentage; for example, going from 0 to
            // 46 takes 23 frames.
            while (flag_displayjindu < flag_jindu)
            {
                flag_displayjindu += 2f;
                Debug.Log(flag_displayjindu);
                yield return new WaitForEndOfFrame();
            }
            yield return null;
        }
        // Forces the target to 100, so the last climb takes up to 50 frames before activation.
        flag_jindu = 100;
        while (flag_displayjindu < flag_jindu)
        {
            flag_displayjindu += 2f;
            yield return new WaitForEndOfFrame();
        }
        async.allowSceneActivation = true;
        yield return async;
    }
}

/*
 * Game-over panel. On enable it plays the boo clip and requests an interstitial and the banner ad,
 * and OnDisable and OnDestroy hide the banner again. Home reloads the main scene, and retry
 * reloads the challenge or classic scene to match the current scene and language.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OverPanelCtrl : MonoBehaviour
{

    //---

    void OnEnable()
    {
        MonoSingleton<AudioController>.Instance.playWhichClip(AudioName.boo);
        Advertisement.Instance.ShowInterstitialInDuration();
        Advertisement.Instance.ShowAdmobBar();

        if (WhichScene.isChallengeScene())
        {
            // In the challenge scene, the pingpong transform is shifted 3000 units down in local Y
            // each time this panel is enabled.
            GameController.instance.pingpong.localPosition -= new Vector3(0f, 3000f, 0f);
        }
    }//OnEnable()---



    //---

    public void onHomeBtnClk()
    {
        if (GameData.IsEN)
        {
            SceneManager.LoadSceneAsync("SCENE_MAIN_EN");
        }
        else
        {
            SceneManager.LoadSceneAsync("SCENE_MAIN_CN");
        }
    }//onHomeBtnClk()---

    public void onRetryBtnClk()
    {
        if (WhichScene.isChallengeScene())
        {
            if (GameData.IsEN)
            {
                SceneManager.LoadSceneAsync("SCENE_CHALLENGE_EN");
            }
            else
            {
                SceneManager.LoadSceneAsync("SCENE_CHALLENGE_CN");
            }
        }
        else
        {
            if (GameData.IsEN)
            {
                SceneManager.LoadSceneAsync("SCENE_CLASSIC_EN");
            }
            else
            {
                SceneManager.LoadSceneAsync("SCENE_CLASSIC_CN");
            }
        }
    }//onRetryBtnClk()--

    //
    public void OnDisable()
    {
        // Both hooks hide the bar, so it also goes when the panel is destroyed with its scene
        // rather than disabled.
        Advertisement.Instance.HideAdmobBar();
    }//OnDisable()--
    public void OnDestroy()
    {
        Advertisement.Instance.HideAdmobBar();
    }//OnDestroy()--
}//class----

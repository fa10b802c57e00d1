/*
 * Pause overlay that shows the banner while enabled and hides it on disable or destroy. Resume
 * restores time scale 1, records the game panel as current and hides the overlay. Home and retry
 * load another scene, chosen by mode and language.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PausePanelCtrl : MonoBehaviour
{

    //---

    void OnEnable()
    {
        Advertisement.Instance.ShowAdmobBar();
    }//OnEnable()---

    public void onResumeBtnClk()
    {
        // Time.timeScale is global and survives scene loads, so it is set back to 1 here and
        // before the home load; otherwise play would stay frozen.
        Time.timeScale = 1f;
        MonoSingleton<AudioController>.Instance.playWhichClip(AudioName.button);
        ShowPanel.CurrentPanel = ShowPanel.Panel.GamePanel;
        this.gameObject.SetActive(false);
    }//onResumeBtnClk()---

    private void _laterResume()
    {
        Time.timeScale = 1f;
        this.gameObject.SetActive(false);
    }//_laterResume()---

    public void onHomeBtnClk()
    {
        Time.timeScale = 1f;
        if (GameData.IsEN)
        {
            SceneManager.LoadSceneAsync("SCENE_MAIN_EN");
        }
        else
        {
            SceneManager.LoadSceneAsync("SCENE_MAIN_CN");
        }
    }//onHomeBtnClk()--

    public void onRetryBtnClk()
    {
        // Retry picks the challenge or classic scene from WhichScene, then the language variant.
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
        Advertisement.Instance.HideAdmobBar();
    }//OnDisable()--
    public void OnDestroy()
    {
        Advertisement.Instance.HideAdmobBar();
    }//OnDestroy()--

}//class----

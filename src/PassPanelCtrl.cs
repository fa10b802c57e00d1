/*
 * Level-cleared panel for classic mode. It requests ads on enable and hides the banner on disable
 * or destroy. Its buttons reload the classic scene, return to the main scene, or advance the saved
 * opponent before reloading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PassPanelCtrl : MonoBehaviour
{
    private Transform _homeBtn;
    private Transform _retryBtn;
    private Transform _nextBtn;

    //---

    void Awake()
    {
        _homeBtn = this.transform.Find("HomeBtn");
        _retryBtn = this.transform.Find("RetryBtn");
        _nextBtn = this.transform.Find("NextBtn");
    }//Awake()----

    void OnEnable()
    {
        // When oppCountry is 10, the next button is hidden and home and retry are re-centred at
        // anchored X -70 and 70.
        if (GameData.oppCountry == 10)
        {
            _homeBtn.GetComponent<RectTransform>().anchoredPosition = new Vector2(-70f,0f);
            _retryBtn.GetComponent<RectTransform>().anchoredPosition = new Vector2(70f, 0f);
            _nextBtn.gameObject.SetActive(false);
        }
        Advertisement.Instance.ShowInterstitialInDuration();
        Advertisement.Instance.ShowAdmobBar();
    }//OnEnable()--


    public void onRetryBtnClk()
    {
        if (GameData.IsEN)
        {
            SceneManager.LoadSceneAsync("SCENE_CLASSIC_EN");
        }
        else
        {
            SceneManager.LoadSceneAsync("SCENE_CLASSIC_CN");
        }

    }//onRetryBtnClk()---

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
    }//onHomeBtnClk()--

    public void onNextBtnClk()
    {
        MonoSingleton<AudioController>.Instance.playWhichClip(AudioName.button);
        Debug.Log("next");
        // The opponent index is saved before the scene load starts; for example, after opponent 3
        // the value 4 is stored and then the classic scene loads again.
        GameData.saveoppCountry(GameData.oppCountry+1);
        if (GameData.IsEN)
        {
            SceneManager.LoadSceneAsync("SCENE_CLASSIC_EN");
        }
        else
        {
            SceneManager.LoadSceneAsync("SCENE_CLASSIC_CN");
        }
    }//onNextBtnClk()--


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

/*
 * Revive offer shown after a loss. A five-second countdown drains the revive button's fill and
 * reveals the close button once under three seconds remain. On timeout it acts like pressing
 * close, which opens the game-over panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class RevivePanelCtrl : MonoBehaviour
{

    private float _countNum;
    private bool flag_Count;

    private Transform _noBtn;
    private Transform _reviveBtn;

    //---

    void Awake()
    {
        _noBtn = this.transform.Find("ReviveBG/XBtn");
        _reviveBtn = this.transform.Find("ReviveBG/ReviveBtn");
    }//Awake()----

    void OnEnable()
    {
        _countNum = 5f;
        _noBtn.gameObject.SetActive(false);
        // Counting starts 0.1 seconds after enabling, through a string-named Invoke.
        Invoke("_countStart", 0.1f);
    }//OnEnable()---

    private void _countStart()
    {
        flag_Count = true;
    }//_countStart()--

    void Update()
    {
        if (!flag_Count) return;
        _countNum -= Time.deltaTime;
        // fillAmount maps the countdown onto 0–1: 5 s gives 1, 2.5 s gives 0.5, and 0 s gives 0.
        _reviveBtn.GetComponent<Image>().fillAmount = _countNum * 0.2f;
        if (_countNum <= 0f)
        {
            flag_Count = false;
            onNoBtnClk();
        }
        if (_countNum < 3f)
        {
            _noBtn.gameObject.SetActive(true);
        }
    }//Update()---





    #region //---按钮
    public void onNoBtnClk()
    {
        MonoSingleton<AudioController>.Instance.playWhichClip(AudioName.button);
        MonoSingleton<GameUIManager>.Instance.showOverPanel();

        this.gameObject.SetActive(false);
    }//onNoBtnClk()--

    public void onYesBtnClk()
    {
        MonoSingleton<AudioController>.Instance.playWhichClip(AudioName.button);
        // The callback is set before the video is requested, so it is in place when the result
        // arrives; the result string is ignored.
        Advertisement.Instance.rewardedDelegate = (string result) =>
        {
            GameController.instance.ctnGame();
        };

        Advertisement.Instance.ShowRewardedVideo();
    }//onYesBtnClk()---
    #endregion

}//class----

/*
 * Main menu panel. It slides in on enable, shows an interstitial ad half a second later, and
 * routes its buttons to the settings, help, level or challenge flow through MainUIManager. Forward
 * buttons slide the panel out to x=1000 while the manager activates the target panel. The
 * challenge button instead starts an asynchronous scene load and hides the panel at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainPanelCtrl : MonoBehaviour
{

    private Transform _startBtn;
    private Transform _challengeBtn;

    private Transform _setBtn;
    private Transform _helpBtn;

    //---

    void Awake()
    {
        _innerFind();
    }//Awake()----

    void OnEnable()
    {
        // Above a screen ratio value of 200, the settings and help buttons are moved to fixed
        // anchored positions (80, 50) and (150, 50).
        if (GameData.CurrentScreenRatio() > 200)
        {
            _setBtn.GetComponent<RectTransform>().anchoredPosition = new Vector2(80f, 50f);
            _helpBtn.GetComponent<RectTransform>().anchoredPosition = new Vector2(150f, 50f);
        }
        MonoSingleton<MainUIManager>.Instance.doTransformMoveX(this.transform, 0f, 0.3f, true);

        // Invoke looks the method up by its string name, so renaming _showChartboost without
        // changing this string silently drops the ad.
        Invoke("_showChartboost", 0.5f);
    }//OnEnable()---

    private void _showChartboost()
    {
        Advertisement.Instance.ShowChartboostInterstitial();
    }//_showChartboost()---



    //
    private void _innerFind()
    {
        _startBtn = this.transform.Find("StartBtn");
        _challengeBtn = this.transform.Find("ChallengeBtn");

        _setBtn = this.transform.Find("SetBtn");
        _helpBtn = this.transform.Find("HelpBtn");
    }//_innerFind()----











    //---

	public void onSetBtnClk()
    {
        MonoSingleton<AudioController>.Instance.playWhichClip(AudioName.button);
        MonoSingleton<MainUIManager>.Instance.doTransformMoveX(this.transform, 1000f, 0.3f, false);

        MonoSingleton<MainUIManager>.Instance.showSetPanel();
    }//onSetBtnClk()---

    public void onHelpBtnClk()
    {
        MonoSingleton<AudioController>.Instance.playWhichClip(AudioName.button);
        MonoSingleton<MainUIManager>.Instance.showHelpPanel();
        MonoSingleton<MainUIManager>.Instance.showTitle(false);
        // A zero-length tween to x=0 with isShow false hides the main panel on completion while
        // leaving its anchored X at 0.
        MonoSingleton<MainUIManager>.Instance.doTransformMoveX(this.transform, 0f, 0f, false);
    }//onHelpBtnClk()--

    public void onStartBtnClk()
    {
        MonoSingleton<AudioController>.Instance.playWhichClip(AudioName.button);

        MonoSingleton<MainUIManager>.Instance.doTransformMoveX(this.transform, 1000f, 0.3f, false);

        MonoSingleton<MainUIManager>.Instance.showLevelPanel();
    }//onStartBtnClk()--

    public void onChallengeBtnClk()
    {
        MonoSingleton<AudioController>.Instance.playWhichClip(AudioName.button);
        MonoSingleton<MainUIManager>.Instance.showLoadPanel();
        MonoSingleton<MainUIManager>.Instance.showTitle(false);

        if (GameData.IsEN)
        {
            SceneManager.LoadSceneAsync("SCENE_CHALLENGE_EN");
        }
        else
        {
            SceneManager.LoadSceneAsync("SCENE_CHALLENGE_CN");
        }
        this.gameObject.SetActive(false);
    }//onChallengeBtnClk()--


}//class----

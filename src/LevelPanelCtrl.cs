/*
 * Difficulty selection panel for the main menu. It slides itself in when enabled. Each button
 * plays the click sound, slides the panel out through MainUIManager.doTransformMoveX and activates
 * the next panel. Back leads to the main panel, and each difficulty button stores its level index
 * (0, 1 or 2) through GameData and opens the player country panel. The panel keeps the anchored X
 * of its last exit tween, so it slides back in from that side: after a difficulty pick it sits at
 * x=1000 and later slides from 1000 to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelPanelCtrl : MonoBehaviour
{

    private Transform _backBtn;

    //---

    void Awake()
    {
        _innerFind();
    }//Awake()----


    void OnEnable()
    {
        // On screens whose ratio value reaches 210, the back button is moved to anchored (80, 50);
        // otherwise its layout position is kept.
        if (GameData.CurrentScreenRatio() >= 210)
        {
            _backBtn.GetComponent<RectTransform>().anchoredPosition = new Vector2(80f, 50f);
        }
        MonoSingleton<MainUIManager>.Instance.doTransformMoveX(this.transform, 0f, 0.3f, true);
    }//OnEnable()---






    //
    private void _innerFind()
    {
        _backBtn = this.transform.Find("BackBtn");
    }//_innerFind()----







    //---

    public void onBackBtnClk()
    {
        MonoSingleton<AudioController>.Instance.playWhichClip(AudioName.button);
        // The tween deactivates the panel only when it finishes, so the next panel is already
        // active while this one is still sliding away.
        MonoSingleton<MainUIManager>.Instance.doTransformMoveX(this.transform, -1000f, 0.3f, false);
        MonoSingleton<MainUIManager>.Instance.showMainPanel();

    }//onBackBtnClk()----

    public void onEasyBtnClk()
    {
        MonoSingleton<AudioController>.Instance.playWhichClip(AudioName.button);
        MonoSingleton<MainUIManager>.Instance.showTitle(false);
        MonoSingleton<MainUIManager>.Instance.doTransformMoveX(this.transform, 1000f, 0.3f, false);

        MonoSingleton<MainUIManager>.Instance.showPlayerCountryPanel();
        GameData.saveGameLevel(0);
    }//onEasyBtnClk()---

    public void onNormalBtnClk()
    {
        MonoSingleton<AudioController>.Instance.playWhichClip(AudioName.button);
        MonoSingleton<MainUIManager>.Instance.showTitle(false);
        MonoSingleton<MainUIManager>.Instance.doTransformMoveX(this.transform, 1000f, 0.3f, false);

        MonoSingleton<MainUIManager>.Instance.showPlayerCountryPanel();
        GameData.saveGameLevel(1);
    }//onNormalBtnClk()--

    public void onHardBtnClk()
    {
        MonoSingleton<AudioController>.Instance.playWhichClip(AudioName.button);
        MonoSingleton<MainUIManager>.Instance.showTitle(false);
        MonoSingleton<MainUIManager>.Instance.doTransformMoveX(this.transform, 1000f, 0.3f, false);

        MonoSingleton<MainUIManager>.Instance.showPlayerCountryPanel();
        GameData.saveGameLevel(2);
    }//onHardBtnClk()--


}//class----

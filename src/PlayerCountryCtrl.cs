/*
 * Player country selection panel. It slides in when enabled, and back returns to the level panel
 * with the title shown. Choosing a country slides the panel out to the right, opens the enemy
 * country panel and saves the chosen index.
 */
using UnityEngine;

public class PlayerCountryCtrl : MonoBehaviour
{

    private Transform _backBtn;

    //---

    void Awake()
    {
        _innerFind();
    }//Awake()----


    void OnEnable()
    {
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
        MonoSingleton<MainUIManager>.Instance.showTitle(true);
        MonoSingleton<MainUIManager>.Instance.doTransformMoveX(this.transform, -1000f, 0.3f, false);

        MonoSingleton<MainUIManager>.Instance.showLevelPanel();
    }//onBackBtnClk()--

    /// <summary>
    /// index comes from the button's click argument and is passed to GameData.saveownCountry as
    /// given, with no range check here.
    /// </summary>
    public void onCountryBtnClk(int index)
    {
        MonoSingleton<AudioController>.Instance.playWhichClip(AudioName.button);

        MonoSingleton<MainUIManager>.Instance.doTransformMoveX(this.transform, 1000f, 0.3f, false);

        MonoSingleton<MainUIManager>.Instance.showEnemyCountryPanel();
        GameData.saveownCountry(index);
    }//onCountryBtnClk()--



}//class----

/*
 * Drives the opponent-country picker. Each time the panel is enabled it slides into view, and the
 * countries still locked at the current difficulty are greyed out and padlocked. A country click
 * saves the opponent in GameData and starts loading the classic match scene for the current
 * language. The back button slides the panel away and returns to the player-country panel.
 * _lockList and _countryList are assigned in the Inspector.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EnemyCountryCtrl : MonoBehaviour {

    Transform _backBtn;
    [SerializeField]
    private List<Transform> _lockList;
    [SerializeField]
    private List<Transform> _countryList;

    void Awake() {
        _innerFind();
    }

    void OnEnable() {
        // A ratio of 210 or more means the screen is at least 2.1 times taller than it is wide,
        // and the back button is moved to a fixed offset. Otherwise it keeps whatever position it
        // already has.
        if (GameData.CurrentScreenRatio() >= 210)
        {
            _backBtn.GetComponent<RectTransform>().anchoredPosition = new Vector2(80, 50);
        }
        MonoSingleton<MainUIManager>.Instance.doTransformMoveX(transform, 0, 0.3f, true);
        _resetCountryState();
    }

    //找到UI
    void _innerFind() {
        _backBtn = transform.Find("BackBtn");
    }

    //國家的解鎖
    private void _resetCountryState() {
        // Each case walks the lock array for that difficulty, 0, 1 or 2; any other level leaves
        // the icons untouched. Both lists need at least nine entries, the length of each lock
        // array, or the indexing throws.
        switch (GameData.gameLevel)
        {
            case 0:
                for (int i = 0; i < GameData.locksNovice.Length; i ++)
                {
                    if (GameData.locksNovice[i])
                    {
                        _lockList[i].gameObject.SetActive(true);
                        // Locked countries get a mid-grey tint. Unlocked ones are set back to full
                        // white, so no tint left from another difficulty lingers.
                        _countryList[i].GetComponent<Image>().color = new Color(0.52156863f, 0.52156863f, 0.52156863f, 1);
                    }
                    else
                    {
                        _lockList[i].gameObject.SetActive(false);
                        _countryList[i].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                    }
                }
                break;
            case 1:
                for (int i = 0; i < GameData.locksIntermediate.Length; i++)
                {
                    if (GameData.locksIntermediate[i])
                    {
                        _lockList[i].gameObject.SetActive(true);
                        _countryList[i].GetComponent<Image>().color = new Color(0.52156863f, 0.52156863f, 0.52156863f, 1);
                    }
                    else
                    {
                        _lockList[i].gameObject.SetActive(false);
                        _countryList[i].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                    }
                }
                break;
            case 2:
                for (int i = 0; i < GameData.locksHard.Length; i++)
                {
                    if (GameData.locksHard[i])
                    {
                        _lockList[i].gameObject.SetActive(true);
                        _countryList[i].GetComponent<Image>().color = new Color(0.52156863f, 0.52156863f, 0.52156863f, 1);
                    }
                    else
                    {
                        _lockList[i].gameObject.SetActive(false);
                        _countryList[i].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                    }
                }
                break;
            default:
                break;
        }
    }

    public void onBackBtnClk() {
        MonoSingleton<AudioController>.Instance.playWhichClip(AudioName.button);
        MonoSingleton<MainUIManager>.Instance.doTransformMoveX(transform, -1000.0f, 0.3f, false);
        MonoSingleton<MainUIManager>.Instance.showPlayerCountryPanel();
    }

    public void onCountryBtnClk(int index) {
        MonoSingleton<AudioController>.Instance.playWhichClip(AudioName.button);
        // Indices 0 and 1 are never checked for a lock. Index n of 2 or more maps to lock slot n -
        // 2; for example, index 4 is refused while _lockList[2] is showing. A refused click has
        // already played the button sound.
        if(index > 1 && _lockList[index - 2].gameObject.activeSelf && index > 1) {
            return;
        }
        // The choice is persisted before the scene load, so the match scene reads the new value of
        // GameData.oppCountry.
        GameData.saveoppCountry(index);
        MonoSingleton<MainUIManager>.Instance.showLoadPanel();
        // Hiding this panel after showing the load panel leaves only the loading screen up while
        // the scene loads asynchronously.
        gameObject.SetActive(false);

        if (GameData.IsEN)
        {
            SceneManager.LoadSceneAsync(GameData.SCENE_CLASSIC_EN);
        }
        else
        {
            SceneManager.LoadSceneAsync(GameData.SCENE_CLASSIC_CN);
        }
    }
}

/*
 * Shows a two-page help screen. Each time the panel is enabled it opens on page one. The first tap
 * flips to page two, and the next tap closes the panel and brings back the main panel and title
 * through MainUIManager.
 */
using UnityEngine;

public class HelpPanelCtrl : MonoBehaviour {

    Transform _helpContOne;
    Transform _helpContTwo;

    void Awake() {
        _innerFind();
    }

    void OnEnable() {
        _showContentOne(true);
    }

    //找到UI
    void _innerFind() {
        _helpContOne = transform.Find("HelpBG/HelpContentImg1");
        _helpContTwo = transform.Find("HelpBG/HelpContentImg2");
    }

    void _showContentOne(bool isShowOne) {
        if (isShowOne) {
            _helpContOne.gameObject.SetActive(true);
            _helpContTwo.gameObject.SetActive(false);
        }else {
            _helpContOne.gameObject.SetActive(false);
            _helpContTwo.gameObject.SetActive(true);
        }
    }

    public void onHelpPanelClk() {
        MonoSingleton<AudioController>.Instance.playWhichClip(AudioName.button);
        // Page one is active only before the first tap, so its active state tells which tap this
        // is.
        if (_helpContOne.gameObject.activeSelf) {
            _showContentOne(false);
        }else {
            // The move is given zero duration and the hide flag.
            MonoSingleton<MainUIManager>.Instance.doTransformMoveX(transform, 0, 0, false);
            MonoSingleton<MainUIManager>.Instance.showMainPanel();
            MonoSingleton<MainUIManager>.Instance.showTitle(true);
        }
    }
}

/*
 * Manages the match scene's canvas. It opens panels and records the current one in
 * ShowPanel.CurrentPanel so the Escape key can act on it. It also holds the spin flags that
 * GamePanelCtrl reads and writes, slides panels with DOTween, and checks whether the pointer is
 * over UI.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class GameUIManager : MonoSingleton<GameUIManager> {
    [Header("Panel")]
    public Transform gamePanel;
    public Transform pausePanel;
    public Transform msgPanel;
    public Transform overPanel;
    public Transform passPanel;
    public Transform revivePanel;
    [HideInInspector]
    public bool isIncreaseEnemy;
    [HideInInspector]
    public bool isIncreasePlayer;
    [HideInInspector]
    public bool isEnemySpin;
    [HideInInspector]
    public bool isPlayerSpin;
    [HideInInspector]
    public bool isShowWarning;

    EventSystem _es;            //事件系统
    GraphicRaycaster _gr;       //图像射线

    void Awake() {
        // Activating the game panel runs GamePanelCtrl.Awake, which fills the child references
        // that setCountry and resetSpin use, so those two calls must come after showGamePanel.
        // Showing the message panel first still leaves CurrentPanel set to GamePanel.
        showMsgPanel();
        showGamePanel();
        gamePanel.GetComponent<GamePanelCtrl>().setCountry(); //设置双方国家旗帜
        gamePanel.GetComponent<GamePanelCtrl>().resetSpin();  //重置双方技能按照
        isIncreasePlayer = false;          
        isIncreaseEnemy = false;
        isShowWarning = false;
        ShowPanel.CurrentPanel = ShowPanel.Panel.GamePanel;         
        SceneFadeIn.Instance.reset(0.04f);
        _es = transform.Find("EventSystem").GetComponent<EventSystem>();
        _gr = GetComponent<GraphicRaycaster>();
    }

    private void OnEnable() {
        // In constant-pixel-size mode, the scale factor is screen height over 450, so a layout
        // made for 450 pixels of height fills the screen. For example, a screen 900 pixels high
        // gets a factor of 2.
        if (GetComponent<CanvasScaler>().uiScaleMode == CanvasScaler.ScaleMode.ConstantPixelSize) {
            GetComponent<CanvasScaler>().scaleFactor = Screen.height / 450f;
        }
        Advertisement.Instance.HideAdmobBar();
    }

    void Update() {
        if(Input.GetKeyDown(KeyCode.Escape)) {
            // Escape depends on the current panel: from the game it pauses, from the pause panel
            // it resumes, and on the revive panel it declines. OtherPanel ignores it.
            switch(ShowPanel.CurrentPanel) {
                case ShowPanel.Panel.GamePanel:
                    gamePanel.GetComponent<GamePanelCtrl>().onPauseBtnClk();
                    break;
                case ShowPanel.Panel.PausePanel:
                    pausePanel.GetComponent<PausePanelCtrl>().onResumeBtnClk();
                    break;
                case ShowPanel.Panel.RevivePanel:
                    revivePanel.GetComponent<RevivePanelCtrl>().onNoBtnClk();
                    break;
                default:
                    break;
            }
        }
    }

    public void showGamePanel() {
        gamePanel.gameObject.SetActive(true);
        ShowPanel.CurrentPanel = ShowPanel.Panel.GamePanel;
    }

    public void showPausePanel() {
        pausePanel.gameObject.SetActive(true);
        ShowPanel.CurrentPanel = ShowPanel.Panel.PausePanel;
    }
    //顯示訊息面板
    public void showMsgPanel() {
        msgPanel.gameObject.SetActive(true);
        // The message, over and pass panels all report OtherPanel, so Escape does nothing while
        // one of them is current.
        ShowPanel.CurrentPanel = ShowPanel.Panel.OtherPanel;
    }

    public void showOverPanel() {
        overPanel.gameObject.SetActive(true);
        ShowPanel.CurrentPanel = ShowPanel.Panel.OtherPanel;
    }

    public void showPassPanel() {
        passPanel.gameObject.SetActive(true);
        ShowPanel.CurrentPanel = ShowPanel.Panel.OtherPanel;
    }

    public void showRevivePanel() {
        revivePanel.gameObject.SetActive(true);
        ShowPanel.CurrentPanel = ShowPanel.Panel.RevivePanel;
    }
    //在方法库中看到，移动效果，对于panel才设置active true或者false,但是其本身就是active=true的状态
    public void doTransformMoveX(Transform trans, float posX, float time, bool isShow) {
        if (trans == null) {
            Debug.LogError("trans is not exist");
            return;
        }
        if(trans.GetComponent<RectTransform>()) {
            // The active state changes only when the tween completes, so a panel that is being
            // hidden stays visible while it slides. An object without a RectTransform is moved in
            // world space, and its active state is left alone.
            trans.GetComponent<RectTransform>().DOAnchorPosX(posX, time).OnComplete(delegate () {           
                if (isShow) {
                    trans.gameObject.SetActive(true);
                }else {
                    trans.gameObject.SetActive(false);
                }
            });
        }else {
            trans.DOMoveX(posX, time);
        }
    }

    public bool isRaycastUI() {
        // Builds a pointer event at the mouse position and raycasts only through this canvas's
        // GraphicRaycaster. Any hit counts as the pointer being over UI.
        PointerEventData eventData = new PointerEventData(_es);
        eventData.pressPosition = Input.mousePosition;
        eventData.position = Input.mousePosition;
        List<RaycastResult> list = new List<RaycastResult>();

        _gr.Raycast(eventData, list);
        return list.Count > 0;
    }


}

/*
 * Scene-level menu coordinator, reached by the panels through
 * MonoSingleton<MainUIManager>.Instance. Each show method activates one panel and records it in
 * ShowPanel.CurrentPanel. Update uses that record to send the Escape key to the matching back
 * action, so a show method that skips the record leaves Escape acting on the previous panel.
 * doTransformMoveX is the shared slide helper, and its completion callback activates or
 * deactivates the moved panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class MainUIManager : MonoSingleton<MainUIManager>
{

    public Transform titleImg;

    public Transform mainPanel;
    public Transform setPanel;
    public Transform helpPanel;
    public Transform levelPanel;
    //
    public Transform playerCountryPanel;
    public Transform enemyCountryPanel;
    //
    public Transform loadPanel;
    //
    public Transform quitPanel;


    //---

    void Awake()
    {
        showTitle(true);
        //
        showMainPanel();
        // Restarts the persistent fade overlay, so the menu fades in whenever this manager wakes.
        SceneFadeIn.Instance.reset(0.04f);
    }//Awake()---

    void OnEnable()
    {
        if (GetComponent<CanvasScaler>().uiScaleMode == CanvasScaler.ScaleMode.ConstantPixelSize)
        {
            // Constant-pixel-size canvases are scaled by screen height over 450; for example, a
            // 900-pixel-high screen gives a scale factor of 2.
            GetComponent<CanvasScaler>().scaleFactor = Screen.height / 450f;
        }
        else return;

        Advertisement.Instance.ShowAdmobBar();
    }//OnEnable()---

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            switch (ShowPanel.CurrentPanel)
            {
                case ShowPanel.Panel.MainPanel:
                    showQuitPanel();
                    break;
                // The help panel is closed directly here rather than through a controller, and
                // then the main panel and title are restored.
                case ShowPanel.Panel.HelpPanel:
                    helpPanel.gameObject.SetActive(false);
                    showMainPanel();
                    showTitle(true);
                    break;
                case ShowPanel.Panel.SetPanel:
                    setPanel.GetComponent<SetPanelCtrl>().onBackBtnClk();
                    break;
                case ShowPanel.Panel.EnemyCountryPanel:
                    enemyCountryPanel.GetComponent<EnemyCountryCtrl>().onBackBtnClk();
                    break;
                case ShowPanel.Panel.PlayerCountryPanel:
                    playerCountryPanel.GetComponent<PlayerCountryCtrl>().onBackBtnClk();
                    break;
                case ShowPanel.Panel.QuitPanel:
                    quitPanel.GetComponent<QuitPanelCtrl>().onNoBtnClk();
                    break;
                case ShowPanel.Panel.LevelPanel:
                    levelPanel.GetComponent<LevelPanelCtrl>().onBackBtnClk();
                    break;
                default:
                    break;
            }//switch----
        }
    }//Update()---

    //
    public void showPlayerCountryPanel()
    {
        playerCountryPanel.gameObject.SetActive(true);
        ShowPanel.CurrentPanel = ShowPanel.Panel.PlayerCountryPanel;
    }//showPlayerCountryPanel()---

    public void showEnemyCountryPanel()
    {
        enemyCountryPanel.gameObject.SetActive(true);
        ShowPanel.CurrentPanel = ShowPanel.Panel.EnemyCountryPanel;
    }//showEnemyCountryPanel()---


    public void showTitle(bool isShow)
    {
        if (isShow)
        {
            titleImg.gameObject.SetActive(true);
        }
        else
        {
            titleImg.gameObject.SetActive(false);
        }
    }//showTitle()---


    public void showLevelPanel()
    {
        levelPanel.gameObject.SetActive(true);
        ShowPanel.CurrentPanel = ShowPanel.Panel.LevelPanel;
    }//showLevelPanel()---

    public void showMainPanel()
    {
        mainPanel.gameObject.SetActive(true);
        ShowPanel.CurrentPanel = ShowPanel.Panel.MainPanel;
    }//showMainPanel()---

    public void showSetPanel()
    {
        setPanel.gameObject.SetActive(true);
        ShowPanel.CurrentPanel = ShowPanel.Panel.SetPanel;
    }//showSetPanel()---

    public void showHelpPanel()
    {
        helpPanel.gameObject.SetActive(true);
        ShowPanel.CurrentPanel = ShowPanel.Panel.HelpPanel;
    }//showHelpPanel()---

    public void showLoadPanel()
    {
        // CurrentPanel is not updated, so Escape keeps acting on whichever panel was recorded
        // before.
        loadPanel.gameObject.SetActive(true);
    }//showLoadPanel()---

    public void showQuitPanel()
    {
        // The main panel and title are hidden outright, with no slide, before the quit panel
        // appears.
        mainPanel.gameObject.SetActive(false);
        titleImg.gameObject.SetActive(false);
        quitPanel.gameObject.SetActive(true);
        ShowPanel.CurrentPanel = ShowPanel.Panel.QuitPanel;
    }//showQuitPanel()--





    public void doTransformMoveX(Transform trans, float posX, float time, bool isShow)
    {
        if (trans == null)
        {
            Debug.LogError("trans is not exist");
            return;
        }
        // RectTransform panels tween their anchored X and switch their active state on completion;
        // plain transforms move in world X with no activation change.
        if (trans.GetComponent<RectTransform>())
        {
            // With time 0 the completion callback still fires, which is how a panel can be hidden
            // in place.
            trans.GetComponent<RectTransform>().DOAnchorPosX(posX, time).OnComplete(() =>
            {
                if (isShow)
                {
                    trans.gameObject.SetActive(true);
                }
                else
                {
                    trans.gameObject.SetActive(false);
                }
            });
        }
        else
        {
            trans.DOMoveX(posX, time);
        }
    }//doTransformMoveX()---




}//class----

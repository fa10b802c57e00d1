/*
 * Quit confirmation. Yes exits the application; no restores the main panel and title and hides
 * this panel, and Escape on this panel also calls no.
 */
using UnityEngine;

public class QuitPanelCtrl : MonoBehaviour
{

    //---


    //---

    public void onYesBtnClk()
    {
        Application.Quit();
    }//onYesBtnClk()--

    public void onNoBtnClk()
    {
        MonoSingleton<AudioController>.Instance.playWhichClip(AudioName.button);
        MonoSingleton<MainUIManager>.Instance.showMainPanel();
        MonoSingleton<MainUIManager>.Instance.showTitle(true);
        this.gameObject.SetActive(false);
    }//onNoBtnClk()--

}//class----

/*
 * In-game message banners. Each show method raises GameUIManager's isShowWarning flag, fades one
 * child image and clears the flag when the fade completes. The six images are found by child name
 * in Awake, so a renamed child makes its show method throw a null reference. All the calls share
 * one flag, so the first fade to finish clears it even while another is still running.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MsgPanelCtrl : MonoBehaviour
{
    private Transform _gameStartImg;
    private Transform _changeServiceImg;
    private Transform _gamePointImg;
    private Transform _gameContinueImg;
    private Transform _unlockAllImg;
    private Transform _unlockNextImg;
    //
    //---

    void Awake()
    {
        _gameStartImg = this.transform.Find("GameStartImg");
        _changeServiceImg = this.transform.Find("ChangeServiceImg");
        _gamePointImg = this.transform.Find("GamePointImg");
        _gameContinueImg = this.transform.Find("GameContinueImg");
        _unlockAllImg = this.transform.Find("UnLockAllImg");
        _unlockNextImg = this.transform.Find("UnLockNextImg");
        //
    }//Awake()----











    //
    public void showGameStart()
    {
        MonoSingleton<GameUIManager>.Instance.isShowWarning = true;
        // From() makes the tween start at alpha 1 and end at the image's current alpha, so the
        // banner appears fully opaque and fades back to its set value. InExpo keeps it near opaque
        // for most of the second and drops it sharply at the end.
        _gameStartImg.GetComponent<Image>().DOFade(1f, 1f).SetEase(Ease.InExpo).From().OnComplete(()=> 
        {
            MonoSingleton<GameUIManager>.Instance.isShowWarning = false;
        });
    }//showGameStart()--

    public void showChangeService()
    {
        MonoSingleton<GameUIManager>.Instance.isShowWarning = true;
        // The service and point banners use a shorter 0.8-second fade than the other four.
        _changeServiceImg.GetComponent<Image>().DOFade(1f, 0.8f).SetEase(Ease.InExpo).From().OnComplete(() =>
        {
            MonoSingleton<GameUIManager>.Instance.isShowWarning = false;
        });
    }//showChangeService()--

    public void showGamePoint()
    {
        MonoSingleton<GameUIManager>.Instance.isShowWarning = true;
        _gamePointImg.GetComponent<Image>().DOFade(1f, 0.8f).SetEase(Ease.InExpo).From().OnComplete(() =>
        {
            MonoSingleton<GameUIManager>.Instance.isShowWarning = false;
        });
    }//showGamePoint()--

    public void showGameContinue()
    {
        MonoSingleton<GameUIManager>.Instance.isShowWarning = true;
        _gameContinueImg.GetComponent<Image>().DOFade(1f, 1f).SetEase(Ease.InExpo).From().OnComplete(() =>
        {
            MonoSingleton<GameUIManager>.Instance.isShowWarning = false;
        });
    }//showGameContinue()--

    public void showUnLockAll()
    {
        MonoSingleton<GameUIManager>.Instance.isShowWarning = true;
        _unlockAllImg.GetComponent<Image>().DOFade(1f, 1f).SetEase(Ease.InExpo).From().OnComplete(() =>
        {
            MonoSingleton<GameUIManager>.Instance.isShowWarning = false;
        });
    }

    public void showUnLockNext()
    {
        MonoSingleton<GameUIManager>.Instance.isShowWarning = true;
        _unlockNextImg.GetComponent<Image>().DOFade(1f, 1f).SetEase(Ease.InExpo).From().OnComplete(() =>
        {
            MonoSingleton<GameUIManager>.Instance.isShowWarning = false;
        });
    }



}//class----

using UnityEngine;

public class SetPanelCtrl : MonoBehaviour
{

    private Transform _soundOnBtn;
    private Transform _soundOffBtn;
    private Transform _vibrateOnBtn;
    private Transform _vibrateOffBtn;
    private Transform _followCameraOnBtn;
    private Transform _followCameraOffBtn;

    //---

    void Awake()
    {
        _innerFind();
    }//Awake()----


    void OnEnable()
    {
        MonoSingleton<MainUIManager>.Instance.doTransformMoveX(this.transform, 0f, 0.3f, true);
        _showState();
    }//OnEnable()---



    //
    private void _innerFind()
    {
        _soundOnBtn = this.transform.Find("SoundOnBtn");
        _soundOffBtn = this.transform.Find("SoundOffBtn");
        _vibrateOnBtn = this.transform.Find("VibrateOnBtn");
        _vibrateOffBtn = this.transform.Find("VibrateOffBtn");
        _followCameraOnBtn = this.transform.Find("FollowCameraOnBtn");
        _followCameraOffBtn = this.transform.Find("FollowCameraOffBtn");
    }//_innerFind()----

    private void _showState()
    {
        _soundOnBtn.gameObject.SetActive(GameData.soundOn);
        _soundOffBtn.gameObject.SetActive(!GameData.soundOn);
        _vibrateOnBtn.gameObject.SetActive(GameData.vibrateOn);
        _vibrateOffBtn.gameObject.SetActive(!GameData.vibrateOn);
        _followCameraOnBtn.gameObject.SetActive(GameData.followCameraOn);
        _followCameraOffBtn.gameObject.SetActive(!GameData.followCameraOn);
    }//_showState()---



    //---

    public void onBackBtnClk()
    {
        MonoSingleton<AudioController>.Instance.playWhichClip(AudioName.button);
        MonoSingleton<MainUIManager>.Instance.doTransformMoveX(this.transform, -1000f, 0.3f, false);
        MonoSingleton<MainUIManager>.Instance.showMainPanel();
    }//onBackBtnClk()----

    public void onSoundBtnClk()
    {
        MonoSingleton<AudioController>.Instance.playWhichClip(AudioName.button);
        GameData.saveSound(!GameData.soundOn);
        _showState();
    }//onSoundBtnClk()---

    public void onVibrateBtnClk()
    {
        MonoSingleton<AudioController>.Instance.playWhichClip(AudioName.button);
        GameData.saveVibrate(!GameData.vibrateOn);
        _showState();
    }//onVibrateBtnClk()---

    public void onFollowCameraBtnClk()
    {
        MonoSingleton<AudioController>.Instance.playWhichClip(AudioName.button);
        GameData.saveFollowCamera(!GameData.followCameraOn);
        _showState();
    }//onFollowCameraBtnClk()---


}//class----

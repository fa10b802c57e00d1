/*
 * Relays its OnClick message to UI_Playing's set_followCameraOffBtnClick handler on the shared
 * instance.
 */
using UnityEngine;

public class set_followCameraOffBtn : MonoBehaviour
{
    private void OnClick()
    {
        UI_Playing.instance.set_followCameraOffBtnClick();
    }
}

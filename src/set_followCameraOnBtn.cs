/*
 * Relays its OnClick message to UI_Playing's set_followCameraOnBtnClick handler on the shared
 * instance.
 */
using UnityEngine;

public class set_followCameraOnBtn : MonoBehaviour
{
    private void OnClick()
    {
        UI_Playing.instance.set_followCameraOnBtnClick();
    }
}

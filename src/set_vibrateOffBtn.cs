/*
 * Relays its OnClick message to UI_Playing's set_vibrateOffBtnClick handler on the shared
 * instance.
 */
using UnityEngine;

public class set_vibrateOffBtn : MonoBehaviour
{
    private void OnClick()
    {
        UI_Playing.instance.set_vibrateOffBtnClick();
    }
}

/*
 * Relays its OnClick message to UI_Playing's set_vibrateOnBtnClick handler on the shared instance.
 */
using UnityEngine;

public class set_vibrateOnBtn : MonoBehaviour
{
    private void OnClick()
    {
        UI_Playing.instance.set_vibrateOnBtnClick();
    }
}

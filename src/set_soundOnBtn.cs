/*
 * Relays its OnClick message to UI_Playing's set_soundOnBtnClick handler on the shared instance.
 */
using UnityEngine;

public class set_soundOnBtn : MonoBehaviour
{
    private void OnClick()
    {
        UI_Playing.instance.set_soundOnBtnClick();
    }
}

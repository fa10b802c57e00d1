/*
 * Relays its OnClick message to UI_Playing's set_soundOffBtnClick handler on the shared instance.
 */
using UnityEngine;

public class set_soundOffBtn : MonoBehaviour
{
    private void OnClick()
    {
        UI_Playing.instance.set_soundOffBtnClick();
    }
}

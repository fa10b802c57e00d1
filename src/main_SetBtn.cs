/*
 * Relays its OnClick message to UI_Playing's main_setBtnClick handler on the shared instance.
 */
using UnityEngine;

public class main_SetBtn : MonoBehaviour
{
    private void OnClick()
    {
        UI_Playing.instance.main_setBtnClick();
    }
}

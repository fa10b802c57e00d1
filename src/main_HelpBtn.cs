/*
 * Relays its OnClick message to UI_Playing's main_helpBtnClick handler on the shared instance.
 */
using UnityEngine;

public class main_HelpBtn : MonoBehaviour
{
    private void OnClick()
    {
        UI_Playing.instance.main_helpBtnClick();
    }
}

/*
 * Relays its OnClick message to UI_Playing's help_ClickBtnClick handler on the shared instance.
 */
using UnityEngine;

public class ClickBtn : MonoBehaviour
{
    private void OnClick()
    {
        UI_Playing.instance.help_ClickBtnClick();
    }
}

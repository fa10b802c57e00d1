/*
 * Relays its OnClick message to UI_Playing's quit_ConfirmBtnClick handler on the shared instance.
 */
using UnityEngine;

public class ConfirmBtn : MonoBehaviour
{
    private void OnClick()
    {
        UI_Playing.instance.quit_ConfirmBtnClick();
    }
}

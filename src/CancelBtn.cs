/*
 * Relays its OnClick message to UI_Playing's quit_CancelBtnClick handler on the shared instance.
 */
using UnityEngine;

public class CancelBtn : MonoBehaviour
{
    private void OnClick() 
    {
        UI_Playing.instance.quit_CancelBtnClick();
    }
}

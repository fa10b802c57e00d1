/*
 * Relays its OnClick message to UI_Playing's set_backBtnClick handler on the shared instance.
 */
using UnityEngine;

public class set_backBtn : MonoBehaviour
{
    private void OnClick()
    {
        UI_Playing.instance.set_backBtnClick();
    }
}

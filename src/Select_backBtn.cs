/*
 * Relays its OnClick message to UI_Playing's select_backBtnClick handler on the shared instance.
 */
using UnityEngine;

public class Select_backBtn : MonoBehaviour
{
    private void OnClick()
    {
        UI_Playing.instance.select_backBtnClick();
    }
}

/*
 * Relays its OnClick message to UI_Playing's main_playBtnClick handler on the shared instance.
 */
using UnityEngine;

public class main_PlayBtn : MonoBehaviour
{
    private void OnClick()
    {
        UI_Playing.instance.main_playBtnClick();
    }

}

/*
 * Relays its OnClick message to UI_Playing's levelChange_HardBtnClick handler on the shared
 * instance.
 */
using UnityEngine;

public class HardBtn : MonoBehaviour
{
    private void OnClick()
    {
        UI_Playing.instance.levelChange_HardBtnClick();
    }
}

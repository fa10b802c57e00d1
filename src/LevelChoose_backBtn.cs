/*
 * Relays its OnClick message to UI_Playing's levelChange_backBtnClick handler on the shared
 * instance.
 */
using UnityEngine;

public class LevelChoose_backBtn : MonoBehaviour
{
    private void OnClick()
    {
        UI_Playing.instance.levelChange_backBtnClick();
    }
}

/*
 * Relays its OnClick message to UI_Playing's levelChoose_NoviceBtnClick handler on the shared
 * instance.
 */
using UnityEngine;

public class NoviceBtn : MonoBehaviour
{
    private void OnClick()
    {
        UI_Playing.instance.levelChoose_NoviceBtnClick();
    }
}

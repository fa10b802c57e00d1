/*
 * Relays its OnClick message to UI_Playing's levelChange_IntermediateBtnClick handler on the
 * shared instance.
 */
using UnityEngine;

public class IntermediateBtn : MonoBehaviour
{
    private void OnClick()
    {
        UI_Playing.instance.levelChange_IntermediateBtnClick();
    }
}

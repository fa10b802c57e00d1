/*
 * Relays its OnClick message to UI_Playing's main_ChallengeBtnClick handler on the shared
 * instance.
 */
using UnityEngine;

public class main_ChallengeBtn : MonoBehaviour
{
    private void OnClick()
    {
        UI_Playing.instance.main_ChallengeBtnClick();
    }
}

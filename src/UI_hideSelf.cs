/*
 * Deactivates its own GameObject whenever its public hide method is called.
 */
using UnityEngine;

public class UI_hideSelf : MonoBehaviour
{
    public void hide()
    {
        gameObject.SetActive(false);
    }
}

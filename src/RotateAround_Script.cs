/*
 * Declares a component whose FixedUpdate body is empty, so it changes nothing.
 */
using UnityEngine;

public class RotateAround_Script : MonoBehaviour
{
    private void FixedUpdate()
    {
    }
}

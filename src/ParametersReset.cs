/*
 * Clears a UI panel's or the camera's show or hide bool as soon as its animator enters the
 * matching state. Each bool therefore acts as a one-shot request rather than staying set. The
 * animator is picked by its GameObject name, and the parameter by the entered state's name.
 */
using UnityEngine;

public class ParametersReset : StateMachineBehaviour
{
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Matching is on the object name. An animator on an object with any other name falls to
        // default and clears nothing, so renaming a panel stops its reset.
        switch (animator.name)
        {
            case "Main_Parent":
                // Both checks run, but a state has one name, so at most one bool is cleared per
                // entry.
                if (stateInfo.IsName("ScaleToShow"))
                {
                    animator.SetBool("MainScene_Show", false);
                }
                if (stateInfo.IsName("ScaleToHide"))
                {
                    animator.SetBool("MainScene_Hide", false);
                }

                break;
            case "Set_Parent":
                if (stateInfo.IsName("ScaleToShow"))
                {
                    animator.SetBool("SetScene_Show", false);
                }
                if (stateInfo.IsName("ScaleToHide"))
                {
                    animator.SetBool("SetScene_Hide", false);
                }

                break;
            case "Help_Parent":
                if (stateInfo.IsName("ScaleToShow"))
                {
                    animator.SetBool("HelpScene_Show", false);
                }
                if (stateInfo.IsName("ScaleToHide"))
                {
                    animator.SetBool("HelpScene_Hide", false);
                }

                break;
            case "LevelChoose_Parent":
                if (stateInfo.IsName("ScaleToShow"))
                {
                    animator.SetBool("LevelChooseScene_Show", false);
                }
                if (stateInfo.IsName("ScaleToHide"))
                {
                    animator.SetBool("LevelChooseScene_Hide", false);
                }

                break;
            case "Camera_viewUI":
                // The camera states and parameters are spelled CamMoveForard and Cam_moveForard,
                // and must match the animator controller exactly.
                if (stateInfo.IsName("CamMoveForard"))
                {
                    animator.SetBool("Cam_moveForard", false);
                }
                if (stateInfo.IsName("CamMoveBack"))
                {
                    animator.SetBool("Cam_moveBack", false);
                }

                break;
            case "Quit_Parent":
                if (stateInfo.IsName("ScaleToShow"))
                {
                    animator.SetBool("QuitScene_Show", false);
                }
                if (stateInfo.IsName("ScaleToHide"))
                {
                    animator.SetBool("QuitScene_Hide", false);
                }

                break;
            default:
                break;
        }
    }
}

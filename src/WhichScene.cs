/*
 * Returns true only when the active scene's name equals one of two challenge scene names.
 */
using UnityEngine;

public class WhichScene
{
    public static bool isChallengeScene()
    {
        string name = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        if (name.CompareTo("SCENE_CHALLENGE_CN") == 0 || name.CompareTo("SCENE_CHALLENGE_EN") == 0)
        {
            return true;
        }
        return false;
    }
}

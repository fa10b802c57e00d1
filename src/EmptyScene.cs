/*
 * Picks the English or Chinese game scene by the language flag in GameData and loads it
 * asynchronously at start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EmptyScene : MonoBehaviour
{
    void Start()
    {
        if(GameData.IsEN)
        {
                SceneManager.LoadSceneAsync("Scene_Game_English");
            
        }
        else
        {
                SceneManager.LoadSceneAsync("Scene_Game_Chinese");
        }
    }
}

/*
 * Boot screen controller. Awake starts ad setup and picks English or Chinese from the system
 * language, and OnEnable shows the matching loading graphic. Start then initialises GameData,
 * waits three seconds and loads the main scene for that language. Unity runs Awake before
 * OnEnable, so GameData.IsEN is set before it is read.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;


public class LoadManager : MonoBehaviour
{

    private SystemLanguage _currentLanguage;

    private Transform _loadCN;
    private Transform _loadEN;
    //---

    void Awake()
    {
        Advertisement.Instance.InitAdsInGame();
        _currentLanguage = Application.systemLanguage;
        _loadCN = this.transform.Find("LoadCN");
        _loadEN = this.transform.Find("LoadEN");

        // All three Chinese language values select the Chinese assets; every other language falls
        // back to English.
        if (_currentLanguage == SystemLanguage.Chinese || _currentLanguage == SystemLanguage.ChineseSimplified || _currentLanguage == SystemLanguage.ChineseTraditional)
        {
            GameData.IsEN = false;
        }
        else
        {
            GameData.IsEN = true;
        }
    }//Awake()----

    void OnEnable()
    {
        if (GameData.IsEN)
        {
            _loadCN.gameObject.SetActive(false);
            _loadEN.gameObject.SetActive(true);
        }
        else
        {
            _loadCN.gameObject.SetActive(true);
            _loadEN.gameObject.SetActive(false);
        }
    }//OnEnable()---


    IEnumerator Start()
    {
        GameData.Init();

        yield return new WaitForSeconds(3f);

        AsyncOperation async;

        if (GameData.IsEN)
        {
            async = SceneManager.LoadSceneAsync("SCENE_MAIN_EN");
        }
        else
        {
            async = SceneManager.LoadSceneAsync("SCENE_MAIN_CN");
        }
        yield return async;
    }//Start()---


}//class----

/*
 * Full-screen fade-in overlay kept across scene loads. reset makes it opaque, Update lowers alpha
 * by a fixed step each frame, and OnGUI draws the texture at that alpha. The object deactivates
 * itself once alpha drops below zero.
 */
using UnityEngine;

public class SceneFadeIn : MonoBehaviour
{
    public static SceneFadeIn Instance;

    [SerializeField]
    private Texture _fadeIn;
    private float _alpha;
    private Rect _rect;

    private float _decreaseValue;

    private bool _flag_canWork = false;

    //---

    void Awake()
    {
        Instance = this;
        reset(0.04f);
        DontDestroyOnLoad(this.gameObject);
    }//Awake()-----

    public void reset(float newValue)
    {
        gameObject.SetActive(true);
        _flag_canWork = true;
        _decreaseValue = newValue;
        _alpha = 1f;
        // The cover rectangle is taken from the screen size at reset time only.
        _rect = new Rect(0f, 0f, Screen.width, Screen.height);
    }//reset()---

    void OnGUI()
    {
        if (!_flag_canWork)
        {
            return;
        }

        GUI.depth = 0;
        GUI.color = new Color(_alpha, _alpha, _alpha, _alpha);
        GUI.DrawTexture(_rect, _fadeIn);
    }//OnGUI()---

    void Update()
    {
        if (!_flag_canWork)
        {
            return;
        }
        // The step is per frame, not per second, so with 0.04 the alpha reaches zero after about
        // 25 frames whatever the frame rate.
        _alpha -= _decreaseValue;
        if (_alpha < 0)
        {
            _flag_canWork = false;
            _disableSelf();
        }
    }//Update()---

    private void _disableSelf()
    {
        gameObject.SetActive(false);
    }//_disableSelf()---

}//class----

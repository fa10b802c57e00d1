/*
 * Runs the in-match heads-up panel: score texts, both country flags, and two spin meters, which
 * are the fill amounts of Image components. While the game state is inGame, Update grows a meter
 * whenever GameUIManager raises that side's increase flag. It also copies into GameUIManager's
 * spin flags whether each meter has reached a third. Other code drains the meters through the
 * minus methods and empties them with resetSpin. OnEnable shifts the two info boxes to suit the
 * screen ratio.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePanelCtrl : MonoBehaviour {

    Transform _scoreLab;
    Transform _currentScore;
    Transform _bestLab;
    Transform _bestScore;
    Transform _playerInfoBG;
    Transform _enemyInfoBG;
    Transform _playerScore;
    Transform _enemyScore;
    Transform _playerSpin;
    Transform _enemySpin;
    Transform _playerSpinFlag;
    Transform _enemySpinFlag;
    Transform _playerCountry;
    Transform _enemyCountry;
    [SerializeField]
    Sprite[] _flagArr = new Sprite[10];           //所有的国家旗帜


    /// <summary>
    /// These child paths must match the panel hierarchy. A missing child leaves a null field, and
    /// the later calls on it throw.
    /// </summary>
    void Awake() {
        _scoreLab = transform.Find("BestBG/ScoreLab");
        _currentScore = transform.Find("BestBG/CurrentScore");
        _bestLab = transform.Find("BestBG/BestLab");
        _bestScore = transform.Find("BestBG/BestScore");
        _playerInfoBG = transform.Find("PlayerInfoBG");
        _enemyInfoBG = transform.Find("EnemyInfoBG");
        _playerScore = transform.Find("PlayerInfoBG/PlayerScore");
        _enemyScore = transform.Find("EnemyInfoBG/EnemyScore");
        _playerSpin = transform.Find("PlayerInfoBG/PlayerSpin");
        _enemySpin = transform.Find("EnemyInfoBG/EnemySpin");
        _playerSpinFlag = transform.Find("PlayerInfoBG/PlayerSpin/SpinFlag");
        _enemySpinFlag = transform.Find("EnemyInfoBG/EnemySpin/SpinFlag");
        _playerCountry = transform.Find("PlayerInfoBG/PlayerCountry");
        _enemyCountry = transform.Find("EnemyInfoBG/EnemyCountry");
    }

    private void OnEnable() {

        // The ratio is height over width times 100, so values under 50 are landscape screens wider
        // than 2:1. For example, 2340×1080 gives 46 and puts the boxes at x = 50. Below 53 they
        // sit at 10, otherwise at 0, and y always keeps its layout value.
        if (GameData.CurrentScreenRatio() < 50)
        {
            _playerInfoBG.GetComponent<RectTransform>().anchoredPosition = new Vector2(50, _playerInfoBG.GetComponent<RectTransform>().anchoredPosition.y);
            _enemyInfoBG.GetComponent<RectTransform>().anchoredPosition = new Vector2(50, _enemyInfoBG.GetComponent<RectTransform>().anchoredPosition.y);
        }
        else if (GameData.CurrentScreenRatio() < 53)
        {
            _playerInfoBG.GetComponent<RectTransform>().anchoredPosition = new Vector2(10, _playerInfoBG.GetComponent<RectTransform>().anchoredPosition.y);
            _enemyInfoBG.GetComponent<RectTransform>().anchoredPosition = new Vector2(10, _enemyInfoBG.GetComponent<RectTransform>().anchoredPosition.y);
        }
        else {
            _playerInfoBG.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, _playerInfoBG.GetComponent<RectTransform>().anchoredPosition.y);
            _enemyInfoBG.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, _enemyInfoBG.GetComponent<RectTransform>().anchoredPosition.y);

        }
    }
    //玩家技能的監控
    void Update() {
        if (GameState.state == GameState.State.inGame) {
            if (MonoSingleton<GameUIManager>.Instance.isIncreaseEnemy) {
                // At 0.1 per second, a meter reaches the 0.33 threshold after about 3.3 seconds of
                // growth and is full after 10.
                _increaseEnemySpin(0.1f);
            }
            if (MonoSingleton<GameUIManager>.Instance.isIncreasePlayer) {
                _increasePlayerSpin(0.1f);
            }
            // The flags are written only when they change, so they track the fill: at 0.33 or more
            // that side may spin, below it that side may not.
            if (_enemySpin.GetComponent<Image>().fillAmount >= 0.33f && !MonoSingleton<GameUIManager>.Instance.isEnemySpin) {
                MonoSingleton<GameUIManager>.Instance.isEnemySpin = true;
            }
            if (_enemySpin.GetComponent<Image>().fillAmount < 0.33f && MonoSingleton<GameUIManager>.Instance.isEnemySpin) {
                MonoSingleton<GameUIManager>.Instance.isEnemySpin = false;
            }

            if (_playerSpin.GetComponent<Image>().fillAmount >= 0.33f && !MonoSingleton<GameUIManager>.Instance.isPlayerSpin) {
                MonoSingleton<GameUIManager>.Instance.isPlayerSpin = true;
            }
            if (_playerSpin.GetComponent<Image>().fillAmount < 0.33f && MonoSingleton<GameUIManager>.Instance.isPlayerSpin) {
                MonoSingleton<GameUIManager>.Instance.isPlayerSpin = false;
            }
        }
    }

    //变得最佳分数
    public void showBest() {
        // Shows the stored BEST value, or 0 if none has been saved.
        _bestScore.GetComponent<Text>().text = PlayerPrefs.GetInt("BEST", 0).ToString();
    }

    //玩家技能信號
    public void showPlayerSpin() {
        _playerSpinFlag.gameObject.SetActive(true);
        // Invoke runs in scaled time, so while timeScale is 0 the flag stays up until play
        // resumes. It is called by method name, so renaming hidePlayerSpin breaks the hide with no
        // compile error.
        Invoke("hidePlayerSpin", 0.5f);
    }

    public void hidePlayerSpin() {
        _playerSpinFlag.gameObject.SetActive(false);
    }

    //電腦玩家技能信號
    public void showEnemySpin() {
        _enemySpinFlag.gameObject.SetActive(true);
        Invoke("hideEnemySpin", 0.5f);
    }

    public void hideEnemySpin() {
        _enemySpinFlag.gameObject.SetActive(false);
    }

    public void onPauseBtnClk() {
        MonoSingleton<AudioController>.Instance.playWhichClip(AudioName.button);
        MonoSingleton<GameUIManager>.Instance.showPausePanel();
        // With timeScale at 0, Time.deltaTime is 0, so the meters stop changing while paused.
        // Whatever resumes play must set timeScale back.
        Time.timeScale = 0;
    }

    //玩家技能
    void _increasePlayerSpin(float amp) {
        // One step can push the fill past 1, but Image.fillAmount clamps to the 0–1 range, so the
        // meter never reads above 1.
        if (_playerSpin.GetComponent<Image>().fillAmount >= 1)
            return;
        _playerSpin.GetComponent<Image>().fillAmount += amp * Time.deltaTime;
    }

    //電腦玩家技能
    void _increaseEnemySpin(float amp) {
        if (_enemySpin.GetComponent<Image>().fillAmount >= 1)
            return;
        _enemySpin.GetComponent<Image>().fillAmount += amp * Time.deltaTime;
    }

    /// <summary>
    /// The amount is multiplied by deltaTime, so a drain only works if callers repeat it every
    /// frame. The fill clamps at 0.
    /// </summary>
    public void minusEnemySpin(float amp) {
        _enemySpin.GetComponent<Image>().fillAmount -= amp * Time.deltaTime;
    }

    public void minusPlayerSpin(float amp) {
        _playerSpin.GetComponent<Image>().fillAmount -= amp * Time.deltaTime;
    }

    /// <summary>
    /// Empties both meters and stops their growth. The next inGame Update then clears the spin
    /// flags because both fills are below 0.33.
    /// </summary>
    public void resetSpin() {
        _playerSpin.GetComponent<Image>().fillAmount = 0;
        _enemySpin.GetComponent<Image>().fillAmount = 0;
        MonoSingleton<GameUIManager>.Instance.isIncreasePlayer = false;
        MonoSingleton<GameUIManager>.Instance.isIncreaseEnemy = false;
    }

    public void showCurrentScore(int value) {
        _currentScore.GetComponent<Text>().text = value.ToString();
    }

    public void changePlayerScore(int value) {
        _playerScore.GetComponent<Text>().text = value.ToString();
    }

    public void changeEnemyScore(int value) {
        _enemyScore.GetComponent<Text>().text = value.ToString();
    }
    public void setCountry() {           
        // Country 1 shows _flagArr[0]. A value of 0, or one above the array size, throws.
        _playerCountry.GetComponent<Image>().sprite = _flagArr[GameData.ownCountry - 1];
        _enemyCountry.GetComponent<Image>().sprite = _flagArr[GameData.oppCountry - 1];
    }


}

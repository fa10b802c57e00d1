/*
 * Holds settings and progress as static fields backed by PlayerPrefs. Each value has a key, a
 * default, a read method that loads it into its static field, and a save method that updates the
 * field and writes it back. Init must run before anything reads these fields, since until then
 * they hold C# defaults: false, 0 and all-false arrays. The lock arrays hold one flag per country
 * slot at each difficulty, with true meaning locked.
 */
using UnityEngine;

public class GameData {
    public const string SCENE_MAIN_CN = "SCENE_MAIN_CN";
    public const string SCENE_MAIN_EN = "SCENE_MAIN_EN";
    public const string SCENE_CLASSIC_CN = "SCENE_CLASSIC_CN";
    public const string SCENE_CLASSIC_EN = "SCENE_CLASSIC_EN";
    public const string SCENE_CHALLENGE_CN = "SCENE_CHALLENGE_CN";
    public const string SCENE_CHALLENGE_EN = "SCENE_CHALLENGE_EN";

    public static bool IsEN;

    /// <summary>
    /// Sound is stored inverted, with 0 meaning on, so the default 0 starts with sound enabled.
    /// Vibrate and follow-camera store 1 for on, so they start off.
    /// </summary>
    public static bool soundOn;
    public static string key_sound = "PingPong_sound";
    public static int Default_soundValue = 0;

    public static bool vibrateOn;
    public static string key_vibrate = "PingPong_vibrate";
    public static int Default_vibrateValue = 0;

    public static bool followCameraOn;
    public static string key_followCamera = "PingPong_followCamera";
    public static int Default_followCameraValue = 0;

    /// <summary>
    /// Country values are 1-based. GamePanelCtrl subtracts 1 to pick a flag sprite, so the default
    /// 1 shows the first flag.
    /// </summary>
    public static int ownCountry;
    public static string key_ownCountry = "PingPong_ownCountry";
    public static int Default_ownCountryValue = 1;

    public static int oppCountry;
    public static string key_oppCountry = "PingPong_oppCountry";
    public static int Default_oppCountryValue = 1;

    public static string key_lockNovice = "PingPong_lockNovice";
    public static int Default_lockValueNovice = 0;
    /// <summary>
    /// Each of the nine slots is stored under the base key plus its slot number, for example
    /// PingPong_lockNovice3. A missing key reads as the default 0, which means locked.
    /// </summary>
    public static bool[] locksNovice = new bool[9];

    public static string key_lockIntermediate = "PingPong_lockIntermediate";
    public static int Default_lockValueIntermediate = 0;
    public static bool[] locksIntermediate = new bool[9];

    public static string key_lockHard = "PingPong_lockHard";
    public static int Default_lockValueHard = 0;
    public static bool[] locksHard = new bool[9];

    public static int gameLevel;
    public static string key_gameLevel = "PingPong_gameLevel";
    public static int Default_gameLevelValue = 0;

    public static void Init() {
        readSound();
        readVibrate();
        readFollowCamera();
        readownCountry();
        readoppCountry();
        readGameLevel();
        readLockNovice();
        readLockIntermediate();
        readLockHard();
    }

    /// <summary>
    /// For a 1080×1920 portrait screen: 1920 / 1080 = 1.777…, giving 177.
    /// </summary>
    public static int CurrentScreenRatio() {
        float rate = Screen.height * 1.0f / Screen.width;
        return (int)(rate * 100);
    }
    #region sound
    public static bool readSound() {
        soundOn = PlayerPrefs.GetInt(key_sound, Default_soundValue) == 0;
        return soundOn;
    }

    public static bool saveSound(bool newValue) {
        soundOn = newValue;
        // Writes 0 for on, matching the inverted check in readSound.
        PlayerPrefs.SetInt(key_sound, newValue ? 0 : 1);
        return soundOn;
    }
    #endregion
    #region vibrate
    public static bool readVibrate() {
        vibrateOn = PlayerPrefs.GetInt(key_vibrate, Default_vibrateValue) == 1;
        return vibrateOn;
    }

    public static bool saveVibrate(bool newValue) {
        vibrateOn = newValue;
        PlayerPrefs.SetInt(key_vibrate, newValue ? 1 : 0);
        return vibrateOn;
    }
    #endregion
    #region followCamera
    public static bool readFollowCamera() {
        followCameraOn = PlayerPrefs.GetInt(key_followCamera, Default_followCameraValue) == 1;
        return followCameraOn;
    }

    public static bool saveFollowCamera(bool newValue) {
        followCameraOn = newValue;
        PlayerPrefs.SetInt(key_followCamera, newValue ? 1 : 0);
        return followCameraOn;
    }
    #endregion
    #region ownControl
    public static int readownCountry() {
        ownCountry = PlayerPrefs.GetInt(key_ownCountry, Default_ownCountryValue);
        return ownCountry;
    }

    public static int saveownCountry(int newValue) {
        ownCountry = newValue;
        PlayerPrefs.SetInt(key_ownCountry, newValue);
        return ownCountry;
    }
    #endregion
    #region opponentControl
    public static int readoppCountry() {
        oppCountry = PlayerPrefs.GetInt(key_oppCountry, Default_oppCountryValue);
        return oppCountry;
    }

    public static int saveoppCountry(int newValue) {
        oppCountry = newValue;
        PlayerPrefs.SetInt(key_oppCountry, newValue);
        return oppCountry;
    }
    #endregion
    #region novice lockState
    public static bool[] readLockNovice() {
        for (int i = 0; i < locksNovice.Length; i++) {
            locksNovice[i] = PlayerPrefs.GetInt(key_lockNovice + i, Default_lockValueNovice) == 0;
        }
        return locksNovice;
    }

    /// <summary>
    /// index is 1-based, so unlockLockNovice(3) clears slot 2 and stores 1 under
    /// PingPong_lockNovice2. The whole array is reloaded first, so the other slots match what is
    /// stored. An index of 0 or above 9 throws before anything is written.
    /// </summary>
    public static bool[] unlockLockNovice(int index) {
        readLockNovice();
        locksNovice[index - 1] = false;
        PlayerPrefs.SetInt(key_lockNovice + (index - 1), 1);
        return locksNovice;
    }
    #endregion

    #region intermediate lockState
    public static bool[] readLockIntermediate() {
        for (int i = 0; i < locksIntermediate.Length; i++) {
            locksIntermediate[i] = PlayerPrefs.GetInt(key_lockIntermediate + i, Default_lockValueIntermediate) == 0;
        }
        return locksIntermediate;
    }

    /// <summary>
    /// Same 1-based indexing and reload-first behaviour as unlockLockNovice.
    /// </summary>
    public static bool[] unlockLockIntermediate(int index) {
        readLockIntermediate();
        locksIntermediate[index - 1] = false;
        PlayerPrefs.SetInt(key_lockIntermediate + (index - 1), 1);
        return locksIntermediate;
    }
    #endregion

    #region hard lockState
    public static bool[] readLockHard() {
        for (int i = 0; i < locksHard.Length; i++) {
            locksHard[i] = PlayerPrefs.GetInt(key_lockHard + i, Default_lockValueHard) == 0;
        }
        return locksHard;
    }

    /// <summary>
    /// Same 1-based indexing and reload-first behaviour as unlockLockNovice.
    /// </summary>
    public static bool[] unlockLockHard(int index) {
        readLockHard();
        locksHard[index - 1] = false;
        PlayerPrefs.SetInt(key_lockHard + (index - 1), 1);
        return locksHard;
    }
    #endregion
    #region GameLevel
    public static int readGameLevel() {
        gameLevel = PlayerPrefs.GetInt(key_gameLevel, Default_gameLevelValue);
        return gameLevel;
    }

    /// <summary>
    /// EnemyCountryCtrl reads levels 0, 1 and 2 as novice, intermediate and hard.
    /// </summary>
    public static int saveGameLevel(int newValue) {
        gameLevel = newValue;
        PlayerPrefs.SetInt(key_gameLevel, newValue);
        return gameLevel;
    }
    #endregion
}

/*
 * Plays the game's sound effects from six child AudioSources, which Awake finds by name once.
 * Every clip is gated by the saved sound setting in GameData.
 */
using UnityEngine;

public class AudioController : MonoSingleton<AudioController> {
    AudioSource paddle;
    AudioSource table;
    AudioSource applauseBig;
    AudioSource boo;
    AudioSource applauseSmall;
    AudioSource button;

    /// <summary>
    /// The child names must match exactly. If a child is missing, Find returns null and the
    /// GetComponent call on it throws.
    /// </summary>
    void Awake() {
        paddle = transform.Find("ball_paddle").GetComponent<AudioSource>();
        table = transform.Find("ball_table").GetComponent<AudioSource>();
        applauseBig = transform.Find("big_applause").GetComponent<AudioSource>();
        boo = transform.Find("boo").GetComponent<AudioSource>();
        applauseSmall = transform.Find("small_applause").GetComponent<AudioSource>();
        button = transform.Find("button").GetComponent<AudioSource>();
    }

    /// <summary>
    /// Does nothing while GameData.soundOn is false. Every clip except the button is skipped while
    /// it is still playing, so rapid repeated hits don't restart it. The button sound restarts on
    /// every press.
    /// </summary>
    public void playWhichClip(AudioName name) {
        if (GameData.soundOn) {
            switch (name) {
                case AudioName.paddle:
                    if (!paddle.isPlaying) {
                        paddle.Play();
                    }
                    break;
                case AudioName.table:
                    if (!table.isPlaying) {
                        table.Play();
                    }
                    break;
                case AudioName.applauseBig:
                    if (!applauseBig.isPlaying) {
                        applauseBig.Play();
                    }
                    break;
                case AudioName.boo:
                    if (!boo.isPlaying) {
                        boo.Play();
                    }
                    break;
                case AudioName.applauseSmall:
                    if (!applauseSmall.isPlaying) {
                        applauseSmall.Play();
                    }
                    break;
                case AudioName.button:
                    button.Play();
                    break;
                default:
                    break;
            }
        }
    }
}

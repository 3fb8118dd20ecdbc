/*
 * Creates two looping audio sources on this object and plays or stops each one on "yes"/"no"
 * string commands, the same way Home handles its sounds.
 */
using UnityEngine;

public class Sound : MonoBehaviour {
    public AudioClip mRainClip;
    public AudioClip mwindClip;
    public AudioSource mRainSource;
    public AudioSource mwindSource;

    void Start() {
        // The setters use these sources, so they should be called only after Start; playOnAwake
        // false keeps both sources silent at first.
        mRainSource = gameObject.AddComponent<AudioSource>();
        mwindSource = gameObject.AddComponent<AudioSource>();
        mRainSource.clip = mRainClip;
        mwindSource.clip = mwindClip;
        mRainSource.loop = true;
        mwindSource.loop = true;
        mRainSource.playOnAwake = false;
        mwindSource.playOnAwake = false;
    }

    //沙尘暴声音
    public void SetRainSound (string b) {
        if (b == "yes" && mRainSource.isPlaying == false) {
            mRainSource.Play ();
        }
        // Stop runs only while the clip is playing, and any string other than "yes" or "no" is
        // ignored.
        if (b == "no" && mRainSource.isPlaying == true) {
            mRainSource.Stop ();
        }
    }

    //龙卷风空气声音
    public void SetWindSound (string b) {
        if (b == "yes" && mwindSource.isPlaying == false) {
            mwindSource.Play ();
        }
        if (b == "no" && mwindSource.isPlaying == true) {
            mwindSource.Stop ();
        }
    }
}

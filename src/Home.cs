/*
 * Moves this object every frame toward a depth and yaw chosen by camOffsetFactor, and plays or
 * stops two looping audio sources on "yes"/"no" string commands. SetCamOffset and
 * SetSimulateCamOffset both write camOffsetFactor, and LateUpdate reads it to ease position and
 * rotation by camSpeed. Start must run before the sound setters, because it creates the sources
 * they use.
 */
using System.Globalization;
using UnityEngine;

public class Home : MonoBehaviour {
    public float scaleFactor = 50f;
    public float camSpeed = 0.05f;

    /// <summary>
    /// With scaleFactor 50, 0.5 gives target z 120 and no yaw term; 0 gives z 95 and -40 degrees; 1
    /// gives z 145 and +40 degrees.
    /// </summary>
    private float camOffsetFactor = 0.5f;
    private Vector3 newPosition;
    public TextMesh touchCoord;
    public AudioClip mRainClip;
    public AudioClip mwindClip;
    public AudioSource mRainSource;
    public AudioSource mwindSource;

    void Start() {
        // Replaces any sources assigned in the inspector; playOnAwake false keeps both silent
        // until a "yes" arrives.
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
        // Only "yes" and "no" act, and other strings change nothing; the isPlaying check keeps a
        // repeated "yes" from restarting the clip.
        if (b == "yes" && mRainSource.isPlaying == false) {
            mRainSource.Play ();
        }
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

    private void LateUpdate() {
            // Only z changes; a Lerp factor of 0.05 closes 5% of the remaining gap each frame, so
            // the easing speed depends on frame rate.
            newPosition = new Vector3(transform.position.x,transform.position.y,120+(camOffsetFactor - 0.5f) * scaleFactor);
            transform.position = Vector3.Lerp(transform.position,newPosition,camSpeed);
            float xAngle = -15;
            // transform.rotation.y is the quaternion's y component, not an Euler angle; pitch
            // stays fixed at -15.
            float yAngle = transform.rotation.y+ (camOffsetFactor - 0.5f) * 80;
            float zAngle = transform.rotation.z;
            Quaternion targetRotation = Quaternion.Euler(xAngle, yAngle, zAngle);
            transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, camSpeed);
    }

    public void SetCamOffset(string offset) {
        // If parsing fails, TryParse sets the factor to 0; the invariant culture makes "0.5" parse
        // the same in every locale.
        float.TryParse(offset,NumberStyles.Float,CultureInfo.InvariantCulture,out camOffsetFactor);
    }

    /// <summary>
    /// 1-0左右视角
    /// </summary>
    /// <param name="swipe">RIGHT左滑 LEFT右滑</param>
    public void SetSimulateCamOffset (string swipe) {
        // RIGHT moves 0.5 to 0.0 and anything from 0.51 to 1 to 0.5. The second check sees 0.0, so
        // the factor moves only one step.
        if (swipe == "RIGHT") {
            if (camOffsetFactor > 0.49f && camOffsetFactor < 0.51f) {
                SetCamOffset ("0.0");
            }
            if (camOffsetFactor >= 0.51f && camOffsetFactor <= 1f) {
                SetCamOffset ("0.5");
            }
        }
        else if (swipe == "LEFT") {
            // LEFT mirrors this: 0.5 goes to 1.0 and 0.0 to 0.49 goes to 0.5. The new 1.0 falls
            // outside the second range, so there is no double step.
            if (camOffsetFactor > 0.49f && camOffsetFactor < 0.51f) {
                SetCamOffset ("1.0");
            }
            if (camOffsetFactor >= 0.0f && camOffsetFactor <= 0.49f) {
                SetCamOffset ("0.5");
            }
        }
    }
}

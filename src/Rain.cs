/*
 * Plays this object's particle system and its children on "yes"; any other string stops them and
 * clears live particles.
 */
using UnityEngine;

public class Rain : MonoBehaviour {

    public void SetOpen (string b) {
        if (GetComponent<ParticleSystem> () != null) {
            if (b == "yes") {
                GetComponent<ParticleSystem> ().Play (true);
            } else {
                GetComponent<ParticleSystem> ().Stop (true);
                GetComponent<ParticleSystem> ().Clear (true);
            }
        }
    }
}

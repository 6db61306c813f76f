/*
 * Each frame consumes one static turn flag, sets a target a quarter turn from the current
 * rotation, and eases toward that target by a deltaTime-weighted Lerp.
 */
using UnityEngine;

public class GroundRotate : MonoBehaviour {
    public static bool left = false;
    public static bool right;
    Quaternion to;

    void Update() {
        if (left) {
            to = transform.rotation * Quaternion.Euler(0, 90, 0);
            right = false;
            left = false;
        } else if (right) {
            to = transform.rotation * Quaternion.Euler(0, -90, 0);
            left = false;
            right = false;
        }
        transform.rotation = Quaternion.Lerp(transform.rotation, to, Time.deltaTime);
    }
}

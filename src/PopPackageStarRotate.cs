using UnityEngine;

public class PopPackageStarRotate : MonoBehaviour
{
    static float starRotSpeed = 0.8f;

    void Update()
    {
        Vector3 dir = new Vector3(0, 0, 1);
        Vector3 angle = transform.localEulerAngles;

        // This adds a fixed 0.8 degrees around Z each frame, so the spin speed follows the frame
        // rate.
        transform.localEulerAngles = angle + starRotSpeed * dir;
    }
}

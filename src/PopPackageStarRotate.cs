/*
 * Spins its object 0.8 degrees about local z each frame.
 */
using UnityEngine;

public class PopPackageStarRotate : MonoBehaviour
{
    static float starRotSpeed = 0.8f;

    void Update()
    {
        transform.localEulerAngles += starRotSpeed * Vector3.forward;
    }
}

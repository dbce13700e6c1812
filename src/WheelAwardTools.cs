/*
 * Maps an award index to a wheel angle.
 */
using UnityEngine;

public class WheelAwardTools
{
    public WheelAwardTools()
    {
        
    }

    public static float GetAngle(int _awardID)
    {
        // Awards sit 30 degrees apart starting from 75; index 9 gives -195, which wraps to 165,
        // keeping results within -180 to 180.
        float angle = _awardID * -30 + 75;
        if (angle < -180)
        {
            angle = 360 + angle;
        }
        else if ( angle > 180)
        {
            angle = angle - 360;
        }
        return angle;
    }
}

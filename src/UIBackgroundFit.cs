using UnityEngine;

public class UIBackgroundFit : MonoBehaviour
{
    /// <summary>
    /// The reference screen size that the interface is laid out for.
    /// </summary>
    public const int ManualWidth = 960;
    public const int ManualHeight = 540;
}

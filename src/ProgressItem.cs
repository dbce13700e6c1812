using UnityEngine;

public class ProgressItem : MonoBehaviour
{
    /// <summary>
    /// The value that the bar shows.
    /// </summary>
    public float Value { get; private set; }

    public void SetValue(float _value)
    {
        Value = _value;
    }
}

using System;

/// <summary>
/// A bar's progress toward its condition; every change of the value is raised to the listeners.
/// </summary>
[Serializable]
public abstract class ProgressBase
{
    public event Action<float> OnProgressValueChangeEvent;

    public ProgressBase(float _condition)
    {
        Condition = _condition;
    }

    public float Condition { get; private set; }

    private float progressValue;
    public float ProgressValue
    {
        get { return progressValue; }
        protected set
        {
            progressValue = value;
            if (OnProgressValueChangeEvent != null)
            {
                OnProgressValueChangeEvent(progressValue);
            }
        }
    }

    public virtual void Reset(float _condition)
    {
        Condition = _condition;
        ProgressValue = 0;
    }

    public virtual void AddCondition(float _deltaCondition)
    {
        Condition += _deltaCondition;
    }

    public abstract bool IsEnd();
}

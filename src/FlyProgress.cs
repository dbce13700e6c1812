/*
 * Tracks timed and distance-based progress toward a condition and shows it in a UI item.
 * TimeProgress accumulates unpaused frame time, and DistanceProgress derives its fraction from a
 * current distance relative to a recorded start. Both write ProgressValue on their shared base.
 * ProgressCntrol builds one of the two through its constructor overload and attaches a display
 * item from ProgressManager. It mirrors each reported value into that item and detaches it once
 * the value reaches 1, and callers drive it by calling Update each frame.
 */
using System;
using UnityEngine;

[Serializable]
public class TimeProgress : ProgressBase
{
    /// <summary>
    /// Seconds of unpaused time accumulated since construction or the last Reset.
    /// </summary>
    private float timeCounter;
    /// <summary>
    /// Cleared when the condition is reached, which stops counting and makes IsEnd true until
    /// Reset.
    /// </summary>
    private bool isCounting;

    public TimeProgress(float _conditionTime) : base(_conditionTime)
    {
        timeCounter = 0;
        isCounting = true;
    }

    public void CallUpdate()
    {
        // Nothing advances while the game is paused or after the timer has completed.
        if (GameUIController.m_pIns.m_PauseGame || !isCounting)
        {
            return;
        }
        timeCounter += Time.deltaTime;
        // Fraction of the condition elapsed: with a Condition of 5 and 2.5 seconds counted, this
        // is 0.5.
        ProgressValue = timeCounter / Condition;

        // On completion the counter and fraction drop back to 0 and counting stops, so the
        // finished state is read through isCounting rather than ProgressValue.
        if (ProgressValue >= 1)
        {
            timeCounter = 0;
            ProgressValue = 0;
            isCounting = false;
        }
    }

    public override void Reset(float _condition)
    {
        base.Reset(_condition);
        timeCounter = 0;
        isCounting = true;
    }

    /// <summary>
    /// 增加条件(为了中场奖励大礼包)
    /// </summary>
    /// <param name="_deltaCondition"></param>
    public override void AddCondition(float _deltaCondition)
    {
        base.AddCondition(_deltaCondition);
    }

    public override bool IsEnd()
    {
        return !isCounting;
    }
}

[Serializable]
public class DistanceProgress : ProgressBase
{
    public DistanceProgress(float _condition, float _recordDis) : base(_condition)
    {
        RecordDistance = _recordDis;
        // Starting at the recorded distance makes the initial progress 0.
        CurValue = _recordDis;
    }

    public float RecordDistance { get; private set; }

    private float curValue;
    public float CurValue
    {
        get { return curValue; }
        set
        {
            curValue = value;
            // Progress is the distance covered since the record point divided by the condition:
            // record 100, condition 50 and current 125 give 0.5.
            ProgressValue = (curValue - RecordDistance) / Condition;
        }
    }

    public virtual void Reset(float _condition, float _recordDis)
    {
        base.Reset(_condition);
        RecordDistance = _recordDis;
        CurValue = _recordDis;
    }

    /// <summary>
    /// 增加条件(为了中场奖励大礼包)
    /// </summary>
    /// <param name="_deltaCondition"></param>
    public override void AddCondition( float _deltaCondition )
    {
        base.AddCondition(_deltaCondition);
    }

    public override bool IsEnd()
    {
        // Unlike the timed version, completion stays visible in ProgressValue, since nothing here
        // resets it.
        return ProgressValue >= 1;
    }
}

[Serializable]
public class ProgressCntrol
{
    public int m_ItemType { get; private set; }
    /// <summary>
    /// Set only by the timed constructor, so it stays false for distance progress and selects which
    /// typed reference the other methods use.
    /// </summary>
    private bool isTimeProgress;
    /// <summary>
    /// Shared base reference, nulled by Finish, which turns Update into a no-op afterwards.
    /// </summary>
    ProgressBase progressObj;
    ProgressItem progressItem;
    TimeProgress timeProgress;
    DistanceProgress distanceProgress;

    public ProgressCntrol(int _itemType, float _condition)
    {
        progressObj = new TimeProgress(_condition);
        timeProgress = (TimeProgress)progressObj;
        isTimeProgress = true;
        commonFunc(_itemType);
    }

    public ProgressCntrol(int _itemType, float _condition,float _curLength)
    {
        progressObj = new DistanceProgress(_condition,_curLength);
        distanceProgress = (DistanceProgress)progressObj;
        commonFunc(_itemType);
    }

    void commonFunc(int _itemType)
    {
        m_ItemType = _itemType;

        // Loads the progress root panel on demand when no ProgressManager instance exists yet,
        // then places it at a fixed local position.
        if (null == ProgressManager.m_pIns)
        {
            GameObject rootObj = UILogic.m_pIns.LoadPanel("ProgressRoot");
            rootObj.transform.localPosition = new Vector3(-61.21f, -176.69f, 0);
        }

        progressItem = ProgressManager.m_pIns.AttachChild(m_ItemType);
        // Forwards each reported value to the attached UI item and finishes the control once the
        // value reaches 1.
        progressObj.OnProgressValueChangeEvent += (obj) => {

            if (progressItem != null)
                progressItem.SetValue( obj );

            if (obj >= 1)
            {
                Finish();
            }
        };
    }

    public void Finish()
    {
        // The null check means repeated calls detach the child only once.
        if (progressObj != null)
        {
            progressObj = null;
            progressItem = null;
            ProgressManager.m_pIns.DetachChild(m_ItemType);
        }
    }

    public bool IsFinish()
    {
        // True once Finish has released the UI item.
        return progressItem == null;
    }

    /// <summary>
    /// For distance progress the caller passes the current distance; the timed variant ignores it
    /// and advances by frame time.
    /// </summary>
    public void Update( float _value = 0 )
    {
        if (progressObj != null)
        {
            if (isTimeProgress)
            {
                timeProgress.CallUpdate();
            }
            else
            {
                distanceProgress.CurValue = _value;
            }
        }
    }

    public void AddCondition(float _deltaCondition)
    {
        if (isTimeProgress)
        {
            timeProgress.AddCondition(_deltaCondition);
        }
        else
        {
            distanceProgress.AddCondition(_deltaCondition);
        }            
    }

    public bool IsEnd()
    {
        if (isTimeProgress)
        {
            return timeProgress.IsEnd();
        }
        else
        {
            return distanceProgress.IsEnd();
        }
    }

}

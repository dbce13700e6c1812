/*
 * Generic state holder and a state machine keyed by state, then trigger, mapping each pair to an
 * Action.
 */
using System.Collections.Generic;
using System;

public class State<S>
{
    public S CurState;

    public State()
    {
        CurState = default(S);
    }

    protected void OnEnterState()
    {

    }

    protected void OnExitState()
    {

    }

    public void Process()
    {

    }
}

public class StateMachine<S, T>
{
    protected IDictionary<S, IDictionary<T, Action>> stateMachine;

    public StateMachine()
    {
    }
}

/*
 * Keeps a list of registered states and a current state. The constructor that takes an initial
 * state registers it and makes it current. Configure(S) scans the list using AreEqual, which
 * compares with the type's default equality comparer, makes the match current and returns the
 * machine for chained calls.
 */
using System;
using System.Collections.Generic;

public class StateMachine<S, T> : IStateMachineDsl<S, T>, IConfigureDsl<S, T>, IPermitDsl<S, T>
{
    private StateBase<S, T> currentState;
    private List<StateBase<S, T>> states = new List<StateBase<S, T>>();
    private List<TransitionBase<T>> transitions = new List<TransitionBase<T>>();

    public StateMachine()
    {}

    /// <summary>
    /// The parameterless constructor leaves the list empty, so any Configure(S) call on it throws.
    /// </summary>
    public StateMachine(S initialState)
    {
        currentState = new StateBase<S, T>(initialState);
        states.Add(currentState);
    }

    public bool AreEqual<E>(E expectedValue, E actualValue)
    {
        if (EqualityComparer<E>.Default.Equals(expectedValue, actualValue))
        {
            return true;
        }

        return false;
    }

    public IConfigureDsl<S, T> Configure(S state)
    {
        for (int i = 0; i < states.Count; i++)
        {
            if (AreEqual(state, states[i].State))
            {
                currentState = states[i];
                return this;
            }
        }

        // Reached when no registered state equals the argument; the current state is left
        // unchanged.
        throw new System.Exception("Can not configure as State Machine state not found");
    }

    IPermitDsl<S, T> IConfigureDsl<S, T>.Permit(T transition, S state)
    {
        return this;
    }

    IPermitDsl<S, T> IPermitDsl<S, T>.Permit(T transition, S state)
    {
        return this;
    }

	public IPermitDsl<S,T> Configure(T transition,S state)
	{
		return this;
	}
}

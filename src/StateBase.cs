/*
 * Holds one state value of type S for the state machine, readable and replaceable through the
 * State property.
 */
using System.Collections.Generic;

public class StateBase<S, T>
{
    private S state;
    private List<T> transitions = new List<T>();

    public StateBase(S initialState)
    {
        state = initialState;
    }

    public S State
    {
        get
        {
            return state;
        }
        set
        {
            state = value;
        }
    }
}

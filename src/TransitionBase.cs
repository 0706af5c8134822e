/// <summary>
/// Wraps a single transition value of type T, with a property to read or replace it.
/// </summary>
public class TransitionBase<T>
{
    private T transition;

    public TransitionBase(T initialTransition)
    {
        transition = initialTransition;
    }

    public T Transition
    {
        get
        {
            return transition;
        }
        set
        {
            transition = value;
        }
    }
}

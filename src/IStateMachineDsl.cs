/// <summary>
/// Configure picks a state; each Permit pairs a transition with a state and chains on.
/// </summary>
public interface IStateMachineDsl<S, T>
{
    IConfigureDsl<S, T> Configure(S state);
}

public interface IConfigureDsl<S, T>
{
    IPermitDsl<S, T> Permit(T transition, S state);
}

public interface IPermitDsl<S, T>
{
    IPermitDsl<S, T> Permit(T transition, S state);
}

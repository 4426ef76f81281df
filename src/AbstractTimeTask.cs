using System;

/// <summary>
/// A task that a timer runs: the action to call and the call itself.
/// </summary>
public abstract class AbstractTimeTask
{
    public abstract Action Action { get; set; }

    public abstract void DoAction();
}

using System;

namespace WindowGrid
{
    /// <summary>
    /// What a new instance does when another one runs.
    /// </summary>
    [Flags]
    public enum InstanceAction
    {
        KillThis = 1,
        KillOther = 2,
        Message = 4
    }
}

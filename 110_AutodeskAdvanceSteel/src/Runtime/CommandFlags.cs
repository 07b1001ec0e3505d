using System;

namespace Autodesk.AdvanceSteel.Runtime
{
    /// <summary>
    /// Flags carried by CommandMethodAttribute; the attribute only stores them. None is the value a
    /// command gets when no flags are given.
    /// </summary>
    [Flags]
    public enum CommandFlags
    {
        None = 0,
    }
}

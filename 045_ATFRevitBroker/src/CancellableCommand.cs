using System;

namespace ATFRevitBroker
{
    /// <summary>
    /// Potential long executing commands
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    internal class CancellableCommandAttribute : Attribute
    {
    }

    /// <summary>
    /// Command not requiring a host
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    internal class HostNotRequiredAttribute : Attribute
    {
    }
}

namespace CrtImplementationDetails
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.ConstrainedExecution;
    using System.Security;
    using System.Threading;

    /// <summary>
    /// A per-AppDomain stack of handlers that are all run when the domain unloads or the process
    /// exits.
    /// </summary>
    internal class ModuleUninitializer : Stack
    {
        // Fields
        static object @lock;

        // A logical singleton for the AppDomain is locally stored in the AppDomain. The destructors 
        // in this class for static _ModuleUninitializer will only be called when it won't cause thread 
        // aborts unexpectedly. This allows for creation of singltons local to the AppDomain, which is 
        // generally the unit of isolation required.

        internal static ModuleUninitializer _ModuleUninitializer;

        // Methods
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool lockIsAcquired = false;
            // Each step that must not be interrupted by an asynchronous abort runs in a
            // constrained region, so the lock cannot be left held.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                // The ref flag records whether the lock was really taken, so the finally block
                // releases only a lock that is held.
                Monitor.Enter(@lock, ref lockIsAcquired);
                // Prepares the handler ahead of time so it can run later during unload, inside a
                // constrained region, without JIT work.
                RuntimeHelpers.PrepareDelegate(handler);
                this.Push(handler);
            }
            finally
            {
                if (lockIsAcquired)
                {
                    Monitor.Exit(@lock);
                }
            }
        }

        [SecurityCritical]
        static ModuleUninitializer()
        {
            // The lock has to exist before the singleton is built, because AddHandler relies on
            // it.
            @lock = new object();
            ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        ModuleUninitializer()
        {
            // This constructor cannot take a lock.

            EventHandler handler = new EventHandler(this.SingletonDomainUnload);
            // The same handler is attached to both events, so a single instance can run the
            // handlers more than once if both events fire.
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        [PrePrepareMethod]
        [SecurityCritical]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            // No one should care about order of calls to modules.
            // If someone does in the future, this code can be modified.
            bool lockIsAcquired = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref lockIsAcquired);
                // A Stack enumerates the most recently pushed handler first. An exception from one
                // handler stops the rest from running.
                foreach (EventHandler handler in this)
                {
                    handler(source, arguments);
                }
            }
            finally
            {
                if (lockIsAcquired)
                {
                    Monitor.Exit(@lock);
                }
            }
        }

    }
}

// Stand-in for the C++ runtime pieces of the mixed-mode wrapper (part 073) that its Module1 names: the module
// load exceptions, the native start-up state, the module marker type and the reference base of native handles.
using System;

internal class ModuleLoadException : Exception
{
    public ModuleLoadException(string message) : base(message) { }
    public ModuleLoadException(string message, Exception innerException) : base(message, innerException) { }
}

internal class ModuleLoadExceptionHandlerException : ModuleLoadException
{
    public ModuleLoadExceptionHandlerException(string message, Exception innerException, object nestedException) : base(message, innerException)
    {
        NestedException = nestedException;
    }

    public object NestedException { get; }
}

internal enum __scrt_native_startup_state { __scrt_native_startup_not_initialized = 0, __scrt_native_startup_initializing = 1, __scrt_native_startup_initialized = 2 }

/// <summary>The type whose module is this assembly's module.</summary>
internal sealed class ThisModule { }

internal partial struct NativeRefBase { }

/// <summary>The module's start-up and shutdown bookkeeping fields that the C++ runtime keeps.</summary>
internal partial class Module1
{
    internal static bool bej;
    internal static bool bel;
    internal static bool beo;
    internal static bool ber;
    internal static int moduleLoadCount;
    internal static unsafe delegate*<void>* __onexitbegin_m;
    internal static unsafe delegate*<void>* __onexitend_m;
    internal static ulong __exit_list_size_m;
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;
    internal static uint __scrt_native_dllmain_reason;
}

/// <summary>Runs the registered handlers when the application domain unloads or the process exits.</summary>
internal class ModuleUninitializer
{
    internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();
    private event EventHandler m_handlers;

    private ModuleUninitializer()
    {
        AppDomain.CurrentDomain.DomainUnload += (s, e) => m_handlers?.Invoke(s, e);
        AppDomain.CurrentDomain.ProcessExit += (s, e) => m_handlers?.Invoke(s, e);
    }

    internal void AddHandler(EventHandler handler) => m_handlers += handler;
}

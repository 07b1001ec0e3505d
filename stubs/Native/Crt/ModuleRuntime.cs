// Stands in for the C++ runtime pieces that the compiler puts into every mixed-mode assembly and that
// the decompiled Module1 of parts 013, 038 and 116 name (joined to this namespace by the aliases in
// stubs/Native/NNN/Runtime.cs): the module start progress, the language
// support block, the load exceptions, the unload handlers, the type that marks the module, and the
// native start states. Compiled into each of those parts, as each assembly has its own runtime.
using System;
using System.Collections.Generic;

namespace NativeModuleRuntime
{
  internal enum Progress
  {
    NotStarted,
    Started,
    Finished
  }

  internal struct LanguageSupport { }

  internal class ModuleLoadException : Exception
  {
    internal ModuleLoadException(string message) : base(message) { }
    internal ModuleLoadException(string message, Exception inner) : base(message, inner) { }
  }

  internal class ModuleLoadExceptionHandlerException : ModuleLoadException
  {
    internal Exception NestedException { get; }
    internal ModuleLoadExceptionHandlerException(string message, Exception inner, Exception nested) : base(message, inner) { NestedException = nested; }
  }

  /// <summary>Runs the registered handlers, last first, when the application domain unloads or the process exits.</summary>
  internal class ModuleUninitializer
  {
    internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();
    readonly List<EventHandler> _handlers = new List<EventHandler>();

    ModuleUninitializer()
    {
      AppDomain.CurrentDomain.DomainUnload += Run;
      AppDomain.CurrentDomain.ProcessExit += Run;
    }

    internal void AddHandler(EventHandler handler) { lock (_handlers) _handlers.Add(handler); }

    void Run(object sender, EventArgs e)
    {
      EventHandler[] handlers;
      lock (_handlers) { handlers = _handlers.ToArray(); _handlers.Clear(); }
      for (int i = handlers.Length - 1; i >= 0; i--) handlers[i](sender, e);
    }
  }

  internal static class ThisModule { }
}

/// <summary>The native start state of the module (the CRT's startup states).</summary>
internal enum __scrt_native_startup_state
{
  uninitialized,
  initializing,
  initialized
}

// Stands in for the C++ runtime pieces that the compiler puts into a mixed-mode assembly and that
// part 116's Module1 names: the placement-new tags, the error administration states and the namespaces
// that the files import. The module start/unload bookkeeping (progress states, unload handlers, load
// exceptions, language support block) is the runtime shared with 013 and 038 (stubs/Native/Crt),
// named here as Module1 names it.
global using Progress = NativeModuleRuntime.Progress;
global using LanguageSupport = NativeModuleRuntime.LanguageSupport;
global using ModuleLoadException = NativeModuleRuntime.ModuleLoadException;
global using ModuleLoadExceptionHandlerException = NativeModuleRuntime.ModuleLoadExceptionHandlerException;
global using ModuleUninitializer = NativeModuleRuntime.ModuleUninitializer;
using System;
using System.Collections;

internal enum Admin_ctrl
{
  DSC_START,
  DSC_ON,
  DSC_OFF,
  DSC_HALT
}

internal struct CppRuntime
{
  internal struct __clr_placement_new_t { }
}

namespace g
{
  internal struct w
  {
    internal struct __clr_placement_new_t { }
  }
}

namespace AST.Meta
{
  internal struct MetaTag { }
}

namespace AST.GenRunTime
{
  internal struct GenRunTimeTag { }
}

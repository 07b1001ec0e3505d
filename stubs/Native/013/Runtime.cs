// Stands in for the namespace `CrtImplementationDetails` under which part 013's Module1 names the C++
// runtime pieces of a mixed-mode assembly (they are in stubs/Native/Crt/ModuleRuntime.cs), and for
// the standard library's namespace, which the file imports (its types are in NativeTypes.cs).
global using CrtImplementationDetails = NativeModuleRuntime;

namespace std
{
}

// Stands in for the namespace `CrtImplementationDetails` under which part 038's Module1 names the C++
// runtime pieces of a mixed-mode assembly; they are in stubs/Native/Crt/ModuleRuntime.cs.
global using CrtImplementationDetails = NativeModuleRuntime;

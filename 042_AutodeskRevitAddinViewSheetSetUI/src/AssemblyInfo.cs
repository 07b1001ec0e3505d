using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


// Information about this assembly is defined by the following attributes.
// Change them to the values specific to your project.
[assembly: AssemblyTitle("ViewSheetSetUI")]
[assembly: AssemblyDescription("Revit add-in that provides Revit UI to manage view sheet sets")]
[assembly: AssemblyConfiguration("")]

// The following GUID is for the ID of the typelib if this project is exposed to COM.
[assembly: Guid("D45E15CA-4454-4B2D-A076-E7365EEB7F7F")]

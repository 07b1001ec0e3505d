using System.Runtime.CompilerServices;

// The data engine that LightboxCore.Engine hands repositories out of is set by the implementation library.
[assembly: InternalsVisibleTo("LightboxCoreImpl")]

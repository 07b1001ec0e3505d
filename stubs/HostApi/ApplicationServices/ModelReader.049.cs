// Stand-in for the engine's reading of a model file in a process that the host program did not start
// (the extractor client, part 049, whose engine is the host API stand-in): the host stand-in's own
// reader (Host.ModelFile.Read in Host.exe beside the caller), found by name, so that a model file
// reads there as it does in the host stand-in.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        private static Autodesk.Revit.DB.Document HostProgramModelReader(Application app, string path)
        {
            MethodInfo read = Type.GetType("Host.ModelFile, Host", true).GetMethod("Read", BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                return (Autodesk.Revit.DB.Document)read.Invoke(null, new object[] { app.Context, path });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}

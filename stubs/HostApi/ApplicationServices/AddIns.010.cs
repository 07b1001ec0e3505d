// Stand-in for the host API's add-in id (Autodesk.Revit.DB.AddInId), the id of the add-in being started
// (UIControlledApplication.ActiveAddInId) and the analytics hand-over (ControlledApplication.SendAdpData):
// the host records nothing; the data is written to the console.
using System;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.DB
{
    public partial class AddInId
    {
        public AddInId(Guid val) { GUID = val; }
        public Guid GUID { get; }
        public Guid GetGUID() => GUID;
        public override string ToString() => GUID.ToString();
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public partial class ControlledApplication
    {
        /// <summary>Hands an add-in's analytics event to the host.</summary>
        public void SendAdpData(AddInId addInId, object data)
        {
            if (addInId == null || data == null) throw new Exceptions.ArgumentException("The add-in id or the data is null.");
            Console.WriteLine("[Analytics] " + addInId + ": " + data.GetType().Name);
        }
    }
}

namespace Autodesk.Revit.UI
{
    public partial class UIControlledApplication
    {
        /// <summary>The add-in whose OnStartup/OnShutdown runs.</summary>
        public AddInId ActiveAddInId => Context.ActiveAddInId;
    }

    public partial class UIApplication
    {
        public UIApplication(ApplicationServices.Application application) : this(application.Context) { }

        /// <summary>The host's main window; the stand-in has none.</summary>
        public IntPtr MainWindowHandle => IntPtr.Zero;
    }
}

namespace Autodesk.Revit
{
    internal partial class HostContext
    {
        internal AddInId ActiveAddInId { get; set; }
    }
}

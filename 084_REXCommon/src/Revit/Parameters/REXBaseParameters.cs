// The common library's host parameter binding (REX.Common.Parameters, REX.Common.Revit.Parameters),
// missing from its sources: the delegate that names the module, and the binding of the module's
// parameters to a host application (only its setup is called).
using Autodesk.Revit.ApplicationServices;

namespace REX.Common.Parameters
{
    /// <summary>Gives the module's name for a naming context.</summary>
    public delegate string DelegateGetExtensionName(REXExtensionNameContext nameContext);
}

namespace REX.Common.Revit.Parameters
{
    using REX.Common.Parameters;

    /// <summary>Binds a module's parameters to a host application.</summary>
    public class REXBaseParameters
    {
        public Application App { get; private set; }
        public DelegateGetExtensionName GetExtensionName { get; private set; }

        /// <summary>Keeps the application and the naming delegate; false without an application.</summary>
        public bool Setup(Application App, DelegateGetExtensionName GetExtensionName)
        {
            this.App = App;
            this.GetExtensionName = GetExtensionName;
            return App != null;
        }
    }
}

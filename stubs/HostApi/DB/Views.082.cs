// Stand-in for the view members the cloud render add-in (082) reads (Autodesk.Revit.DB View.IsTemplate /
// AssociatedAssemblyInstanceId, AssemblyType, Document.IsModelInCloud, UIApplication.IsViewerModeActive,
// Application.VersionNumber / VersionName). View3D (OST_Cameras), View.CanBePrinted ("CanBePrinted=0") and
// the sun settings ("SunAndShadowType=...") are in AXMImport.033.cs and FormItLink.024.cs.
// A view's parameters "IsTemplate=1" and "AssemblyInstance=<id>" set the members of those names.
using System;

namespace Autodesk.Revit.DB
{
    public partial class View
    {
        public bool IsTemplate => GetValue("IsTemplate") == "1";

        public ElementId AssociatedAssemblyInstanceId =>
            long.TryParse(GetValue("AssemblyInstance"), out long id) ? new ElementId(id) : ElementId.InvalidElementId;
    }

    public partial class AssemblyType : ElementType
    {
        internal AssemblyType(Document document, ElementId id, Category category) : base(document, id, category) { }
    }

    public partial class Document
    {
        /// <summary>The stand-in's models are local files.</summary>
        public bool IsModelInCloud => false;
    }
}

namespace Autodesk.Revit.UI
{
    public partial class UIApplication
    {
        /// <summary>The stand-in host always runs with full editing.</summary>
        public bool IsViewerModeActive => false;
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public string VersionNumber => Context.ControlledApplication.VersionNumber;

        public string VersionName => "Host stand-in " + VersionNumber;
    }
}

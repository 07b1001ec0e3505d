// Stand-in for the host API's 3D views and the view members the cloud render add-in (082) reads
// (Autodesk.Revit.DB.View3D, View.IsTemplate / CanBePrinted / AssociatedAssemblyInstanceId /
// SunAndShadowSettings, SunAndShadowSettings, AssemblyType, Document.IsModelInCloud,
// UIApplication.IsViewerModeActive, Application.VersionNumber / VersionName).
// A model file line of category OST_Cameras is a 3D view (ViewType ThreeD unless its "ViewType" parameter
// says Walkthrough); its parameters "IsTemplate=1", "CanBePrinted=0", "AssemblyInstance=<id>" and
// "SunAndShadowType=<StillImage|OneDayStudy|MultiDayStudy|Lighting>" set the members of those names.
using System;

namespace Autodesk.Revit.DB
{
    public partial class View3D : View
    {
        internal View3D(Document document, ElementId id, Category category) : base(document, id, category) { }
    }

    public partial class View
    {
        public bool IsTemplate => GetValue("IsTemplate") == "1";

        public bool CanBePrinted => GetValue("CanBePrinted") != "0";

        public ElementId AssociatedAssemblyInstanceId =>
            long.TryParse(GetValue("AssemblyInstance"), out long id) ? new ElementId(id) : ElementId.InvalidElementId;

        /// <summary>The view's sun settings; null when the view has none.</summary>
        public SunAndShadowSettings SunAndShadowSettings =>
            Enum.TryParse(GetValue("SunAndShadowType"), out SunAndShadowType type) ? new SunAndShadowSettings(type) : null;
    }

    public enum SunAndShadowType { StillImage = 0, OneDayStudy = 1, MultiDayStudy = 2, Lighting = 3 }

    public partial class SunAndShadowSettings
    {
        internal SunAndShadowSettings(SunAndShadowType type) { SunAndShadowType = type; }

        public SunAndShadowType SunAndShadowType { get; }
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

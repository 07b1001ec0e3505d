// Stand-in for the host API's UI pieces the topography linker (006) and its dialog add-in (009) use
// (Autodesk.Revit.UI: FileSaveDialog, UIView, ISiteLinkerUIServer, SiteLinkerUIData and the link dialog
// service's id). A save dialog is answered with the next --pick that is a file name, else cancelled.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;

namespace Autodesk.Revit.UI
{
    public partial class FileSaveDialog
    {
        private string m_selected;
        public FileSaveDialog(string filter) { Filter = filter; }
        public string Filter { get; }
        public string Title { get; set; }
        public string InitialFileName { get; set; }

        public ItemSelectionDialogResult Show()
        {
            Queue<string> picks = HostContext.Current?.Picks;
            Console.WriteLine("[FileSaveDialog] " + Title + " (" + Filter + ")");
            if (picks == null || picks.Count == 0 || picks.Peek().StartsWith("#") || char.IsDigit(picks.Peek()[0]) || picks.Peek()[0] == '-')
            {
                Console.WriteLine("[FileSaveDialog]   cancelled");
                return ItemSelectionDialogResult.Canceled;
            }
            m_selected = picks.Dequeue();
            Console.WriteLine("[FileSaveDialog]   " + m_selected);
            return ItemSelectionDialogResult.Confirmed;
        }

        public ModelPath GetSelectedModelPath() => m_selected == null ? null : ModelPathUtils.ConvertUserVisiblePathToModelPath(m_selected);
    }

    /// <summary>A view shown in a window (the stand-in shows none).</summary>
    public partial class UIView
    {
        internal UIView(ElementId viewId) { ViewId = viewId; }
    }

    /// <summary>What the link topography dialog gives back: the file, and the toposolid type and level.</summary>
    public partial class SiteLinkerUIData
    {
        public string FilePath { get; set; }
        public ElementId ElemTypeId { get; set; } = ElementId.InvalidElementId;
        public ElementId LevelId { get; set; } = ElementId.InvalidElementId;
    }

    /// <summary>A server of the link topography dialog service: shows the dialog that picks the file.</summary>
    public interface ISiteLinkerUIServer : IExternalServer
    {
        Guid GetDBServerId();
        bool ShowLinkDlg(Document document, bool popSignin, SiteLinkerUIData data);
    }
}

namespace Autodesk.Revit.DB.ExternalService
{
    public partial class ExternalServices
    {
        public static partial class BuiltInExternalServices
        {
            public static readonly ExternalServiceId SiteLinkerUIService = new ExternalServiceId(new Guid("5a0c1d3e-0006-4e0b-9d1a-000000000002"), "SiteLinkerUIService", true);
        }
    }
}

namespace Autodesk.Revit.UI
{
    public partial class UIView
    {
        /// <summary>The UI view of a view, for the preview control stand-in (stubs/HostApiWpf).</summary>
        public static UIView For(ElementId viewId) => new UIView(viewId);
    }
}

namespace Autodesk.Revit.DB
{
    /// <summary>A toposolid type (category "ToposolidType"; parameter FamilyName).</summary>
    public partial class ToposolidType : ElementType
    {
        internal ToposolidType(Document document, ElementId id, Category category) : base(document, id, category) { }
        public string FamilyName => GetValue("FamilyName") ?? "Toposolid";
    }
}

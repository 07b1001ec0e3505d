// Stand-in for the host API (Autodesk.Revit.UI): removing an add-in's command binding, and the expandable
// details of a task dialog (written to the console with the dialog).
namespace Autodesk.Revit.UI
{
    public partial class UIControlledApplication
    {
        /// <summary>The command does what the host does again.</summary>
        public void RemoveAddInCommandBinding(RevitCommandId revitCommandId)
        {
            if (revitCommandId == null) throw new Exceptions.ArgumentException("The command id is null.");
            Context.Bindings.Remove(revitCommandId.Id);
        }
    }

    public partial class TaskDialog
    {
        public string ExpandedContent { get; set; }
    }
}

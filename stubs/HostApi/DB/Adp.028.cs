// Stands in for the host application's analytics hand-off: an add-in's usage data (a component of
// the analytics SDK) goes to the host, which writes it to its journal here (no network).
namespace Autodesk.Revit.ApplicationServices
{
    public partial class ControlledApplication
    {
        public void SendAdpData(Autodesk.ADPDesktopSDK.Facets.Core core) => SendAdpData(null, core);

        public void SendAdpData(string addInId, Autodesk.ADPDesktopSDK.Facets.Core core)
        {
            if (core == null)
                return;
            WriteJournalComment("ADP data" + (addInId != null ? " of add-in " + addInId : "") + ": " + core, false);
        }
    }
}

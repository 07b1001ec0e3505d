using Autodesk.ExtractorUtility;
using Autodesk.Revit.DB;

namespace Autodesk.RevitExtractor
{
    /// <summary>
    /// The numbers of the client processes of one extraction: client 0 extracts the 3D design data
    /// (bubble, property database, SVF) and sends the document's generic reports (Character); the
    /// next one (Rest) exports 2D views and reports the link problems. MinusOne: no client number.
    /// </summary>
    public static class ClientType
    {
        public const int MinusOne = -1;
        public const int EVT_DESIGN_DATA_EXTRACT_3D = 0;
        public const int Character = 0;
        public const int Rest = 1;
    }

    internal static class Extensions
    {
        public static string ToJson(this Message message) => MessageFactory.ToJson(message);

        public static bool IsValid(this ElementId id) => id != null && id != ElementId.InvalidElementId;

        public static bool IsInvalid(this ElementId id) => !id.IsValid();
    }
}

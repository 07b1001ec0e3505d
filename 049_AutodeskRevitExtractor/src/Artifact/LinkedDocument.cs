using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.RevitExtractor.Artifact
{
    /// <summary>
    /// JSON-serializable representation of a linked Revit document and its load 
    /// transform for the purposes of GBXML export.
    /// </summary>
    public class LinkedDocument
    {
        /// <summary>
        /// The ID of the document in the GBXML output.
        /// </summary>
        public string DocumentId { get; private set; }

        /// <summary>
        /// The unique ID of the link instance for purposes or re-loading, identification.
        /// </summary>
        public string InstanceId { get; private set; }

        /// <summary>
        /// The transform of the document when it is loaded in its primary Revit model.
        /// </summary>
        public List<double> Transform { get; private set; }

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="link">The link instance for which to create the linked document.</param>
        public LinkedDocument(RevitLinkInstance link)
        {
            InstanceId = link.UniqueId;
            // GetLinkDocument is null when the link is not loaded. This call does not check for
            // that case.
            DocumentId = ExportUtils.GetGBXMLDocumentId(link.GetLinkDocument()).ToString();

            // GetTotalTransform includes any transform of the link type as well as the instance
            // placement.
            Transform t = link.GetTotalTransform();
            // Twelve values in row order: X, Y and Z basis vectors, then the origin. An identity
            // transform gives 1,0,0, 0,1,0, 0,0,1, 0,0,0.
            Transform = new List<double>()
            {
                t.BasisX.X, t.BasisX.Y, t.BasisX.Z,
                t.BasisY.X, t.BasisY.Y, t.BasisY.Z,
                t.BasisZ.X, t.BasisZ.Y, t.BasisZ.Z,
                t.Origin.X, t.Origin.Y, t.Origin.Z
            };
        }
    }
}

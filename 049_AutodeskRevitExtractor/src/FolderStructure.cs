using System.IO;
using Autodesk.Revit.DB;

namespace Autodesk.RevitExtractor
{
    /// <summary>
    /// The output folders of one extraction: the output folder (Root) with its Resource folder for
    /// the property database and an Extended folder for the extended properties; each exported
    /// view gets a staging folder of its own under Root.
    /// </summary>
    public class FolderStructure
    {
        public FolderStructure(string outdir, string outdirRoot)
        {
            Root = outdir;
            OutputRoot = outdirRoot;
            ResourceFolder = Path.Combine(outdir, "Resource");
            ExtendedFolder = Path.Combine(outdir, "Extended");
        }

        public string Root { get; }
        public string OutputRoot { get; }
        public string ResourceFolder { get; }
        public string ExtendedFolder { get; }

        /// <summary>
        /// The folder a view is exported to: Resource/3D View/&lt;sub folder or view id&gt; for 3D
        /// (SVF) views, Resource/Sheet/&lt;view id&gt; otherwise; created when missing. Null when it
        /// can't be created.
        /// </summary>
        public string getStagingFolder(View view, bool isNewlyCreated, bool svf, string subFolderName)
        {
            string kind = svf && view is View3D ? "3D View" : "Sheet";
            string name = string.IsNullOrEmpty(subFolderName) ? (isNewlyCreated ? "{3D}" : view.Id.ToString()) : subFolderName;
            string folder = Path.Combine(ResourceFolder, kind, name);
            try
            {
                Directory.CreateDirectory(folder);
                return folder;
            }
            catch (IOException)
            {
                return null;
            }
        }
    }
}

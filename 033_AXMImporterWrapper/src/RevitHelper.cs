/*
 * Bundles the Revit application, the document, a fresh LevelsGenerator and a caller-supplied
 * EdgesGenerator, so the visitors of one import share them. The edge generator comes from outside
 * and can outlive the helper, while each helper has its own level map.
 */
using System.IO;
using Autodesk.Revit.DB;
using System.Reflection;
using Autodesk.Revit.ApplicationServices;

namespace AXMImporterWrapper
{
    public class RevitHelper
    {
        #region Properties
        public Application App { get; set; }
        public Document Doc { get; set; }
        public LevelsGenerator LevelGenerator;
        public string FamilyTemplatePath { get; set; }
        public EdgesGenerator EdgeGenerator;

        private StreamWriter Logger { get; set; }
        #endregion

        public RevitHelper(Application app, Document doc, EdgesGenerator edgeGenerator)
        {
            App         = app;
            Doc         = doc;
            LevelGenerator = new LevelsGenerator();
            EdgeGenerator = edgeGenerator;
        }

        #region Paths
        /// <summary>
        /// Computed once for the type: the folder that holds this assembly's file.
        /// </summary>
        private static string rootPath = Directory.GetParent(typeof(RevitHelper).Assembly.Location).FullName;
        public static string RootPath
        {
            get
            {
                return rootPath;
            }
        }

        /// <summary>
        /// Always returns the same fixed parameter name.
        /// </summary>
        public static string GetScaledOrRotatedParameterName()
        {
            return "ScaledOrRotated";
        }
        #endregion
    }
}

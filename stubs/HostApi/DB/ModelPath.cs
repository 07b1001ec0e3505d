// Stand-in for the host API's model paths (Autodesk.Revit.DB.ModelPath, ModelPathUtils): a path to a model
// or linked file as the user sees it.
namespace Autodesk.Revit.DB
{
    public partial class ModelPath
    {
        internal ModelPath(string userVisiblePath) { UserVisiblePath = userVisiblePath ?? ""; }

        internal string UserVisiblePath { get; }

        public bool Empty => UserVisiblePath.Length == 0;
    }

    public static partial class ModelPathUtils
    {
        public static ModelPath ConvertUserVisiblePathToModelPath(string strPath) => new ModelPath(strPath);

        public static string ConvertModelPathToUserVisiblePath(ModelPath path) => path?.UserVisiblePath ?? "";
    }
}

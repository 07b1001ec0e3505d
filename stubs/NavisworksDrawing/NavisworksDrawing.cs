// Stands in for the coordination-model drawing library (Autodesk.NavisworksDrawing and its drawing class):
// the native engine that opens a coordination model file (local path or downloaded URL), renders it,
// picks its objects and reads their properties. There is no engine here: a drawing opens only a file
// that exists, holds no objects, draws nothing, picks nothing and knows no properties.
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.DirectContext3D;

namespace Autodesk.NavisworksDrawing
{
    /// <summary>Where the drawing library gets the cloud token for downloads.</summary>
    public abstract class AuthenticationProvider
    {
        public static AuthenticationProvider Instance { get; private set; }

        public static void SetInstance(AuthenticationProvider provider) => Instance = provider;

        public abstract string GetToken();
    }
}

namespace Autodesk.CoordinationModelDB.NavisworksDrawing
{
    public class NavisworksDrawing
    {
        private readonly HashSet<string> m_materialColors = new HashSet<string>();

        private NavisworksDrawing(string path) { Path = path; }

        public string Path { get; }

        /// <summary>Opens the model file; throws when it can't be read.</summary>
        public static NavisworksDrawing Create(string dataSource)
        {
            if (string.IsNullOrEmpty(dataSource) || !File.Exists(dataSource))
            {
                throw new FileNotFoundException("The coordination model could not be opened.", dataSource);
            }
            return new NavisworksDrawing(dataSource);
        }

        public void Close() { }

        public void RenderScene(DisplayStyle displayStyle, IDictionary<ulong, Color> objectsColoring) { }

        public Outline GetBoundingBox() => new Outline(XYZ.Zero, XYZ.Zero);

        public IList<ulong> Pick(Camera camera, Rectangle clipRect, IList<ClipPlane> clipPlanes, int xMin, int yMin, int xMax, int yMax, double eps) => new List<ulong>();

        public void RegisterMaterialColor(Color color)
        {
            if (color != null) m_materialColors.Add(color.Red + "," + color.Green + "," + color.Blue);
        }

        public void GetAllParametersInfo(string nameCategoryTitle, ref IList<ExternalDataPropertyInfo> parameters) { }

        public void GetObjectParametersInfo(ulong objectId, string nameCategoryTitle, ref IList<ExternalDataPropertyInfo> parameters) { }

        public string GetObjectParameterValue(ulong objectId, string category, string internalName) => string.Empty;

        public string GetObjectExternalId(ulong objectId) => objectId.ToString();

        public void GetExternalIdsMapping(List<string> externalIds, ref IDictionary<string, ulong> mapping) { }
    }
}

// Stands in for the native viewer-package (SVF) reader's interop class LMVPackage (namespace
// LMVTKInterop), which opens a translated drawing's package folder and reads its surfaces. The native
// reader is not rebuilt: a package opens only when its folder exists, and then holds no surfaces, no
// unit and no geo reference.
using System.Collections.Generic;
using System.IO;

namespace LMVTKInterop
{
    public class LMVPackage
    {
        private readonly string m_path;

        public LMVPackage(string path)
        {
            m_path = path;
        }

        public class GeoReference
        {
            public string CoordinateSystem { get; set; } = string.Empty;
            public string Transformation { get; set; } = string.Empty;
        }

        public bool Open() => Directory.Exists(m_path);

        public void Close()
        {
        }

        public string GetUnit() => string.Empty;

        public Dictionary<string, List<int>> GetSurfaceInfoList() => new Dictionary<string, List<int>>();

        public string GetSurfaceName(int instanceId) => string.Empty;

        public List<List<double>> GetVertexList(int instanceId) => new List<List<double>>();

        public GeoReference GetGeoReference() => new GeoReference();
    }
}

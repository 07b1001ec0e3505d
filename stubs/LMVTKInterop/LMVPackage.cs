// Stands in for the native viewer-package (SVF) reader's interop class LMVPackage (namespace
// LMVTKInterop), which opens a translated drawing's package folder and reads its surfaces. The native
// reader is not rebuilt: a package opens only when its folder exists, and then holds no unit and no geo
// reference. Its surfaces are read from the folder's plain text file surfaces.txt, if there is one: one
// surface (of one instance) a line, "NAME | x y z x y z x y z ...", each three vertices a triangle.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace LMVTKInterop
{
    public class LMVPackage
    {
        private readonly string m_path;
        private readonly List<KeyValuePair<string, List<List<double>>>> m_surfaces = new List<KeyValuePair<string, List<List<double>>>>();

        public LMVPackage(string path)
        {
            m_path = path;
        }

        public class GeoReference
        {
            public string CoordinateSystem { get; set; } = string.Empty;
            public string Transformation { get; set; } = string.Empty;
        }

        public bool Open()
        {
            if (!Directory.Exists(m_path))
                return false;
            string file = Path.Combine(m_path, "surfaces.txt");
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file).Where(l => l.Contains("|")))
                {
                    string[] fields = line.Split('|');
                    double[] values = fields[1].Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries)
                        .Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                    var vertices = new List<List<double>>();
                    for (int i = 0; i + 2 < values.Length; i += 3)
                        vertices.Add(new List<double> { values[i], values[i + 1], values[i + 2] });
                    m_surfaces.Add(new KeyValuePair<string, List<List<double>>>(fields[0].Trim(), vertices));
                }
            }
            return true;
        }

        public void Close()
        {
        }

        public string GetUnit() => string.Empty;

        public Dictionary<string, List<int>> GetSurfaceInfoList() =>
            Enumerable.Range(0, m_surfaces.Count).ToDictionary(i => i.ToString(CultureInfo.InvariantCulture), i => new List<int> { i });

        public string GetSurfaceName(int instanceId) => m_surfaces[instanceId].Key;

        public List<List<double>> GetVertexList(int instanceId) => new List<List<double>>(m_surfaces[instanceId].Value);

        public GeoReference GetGeoReference() => new GeoReference();
    }
}

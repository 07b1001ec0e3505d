// Stand-in for the host API's rendering assets (Autodesk.Revit.DB.Visual: Asset, AssetProperty and its typed
// kinds, AssetPropertyType, AssetType, AssetUtils). An asset is a named list of properties; a property can have
// connected properties (a texture asset on a colour). The stand-in keeps them in memory as a caller builds them;
// an RPC asset may carry a property blob that AssetUtils copies out.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Autodesk.Revit.DB.Visual
{
    /// <summary>
    /// Keeps rendering assets as plain in-memory trees: an Asset is a list of properties read by
    /// index or by the first name match, any property can hold connected properties, and the typed
    /// property classes keep values that callers set through public constructors.
    /// ExtractRPCBlobFromAsset copies an asset's PropertyBlob into unmanaged memory only when the
    /// whole blob fits in bufferSize. It returns the blob's length whether or not it copied
    /// anything, and 0 for a null asset or an empty or missing blob.
    /// </summary>
    public enum AssetType { Unknown = 0, Appearance = 4, RenderingMaterial = 5 }

    public enum AssetPropertyType
    {
        Unknown = 0, Boolean, Enumeration, Integer, Float, Double1, Double2, Double3, Double4, Double44,
        String, Time, Distance, Asset, Reference, Properties, ULonglong, List,
    }

    public partial class AssetProperty
    {
        private readonly List<AssetProperty> m_connected = new List<AssetProperty>();

        public AssetProperty(string name, AssetPropertyType type) { Name = name; Type = type; }

        public string Name { get; }
        public AssetPropertyType Type { get; }
        public int NumberOfConnectedProperties => m_connected.Count;
        public AssetProperty GetConnectedProperty(int index) => m_connected[index];
        public IList<AssetProperty> GetAllConnectedProperties() => new List<AssetProperty>(m_connected);
        public void AddConnectedAsset(AssetProperty property) => m_connected.Add(property);
    }

    public partial class AssetProperties : AssetProperty
    {
        private readonly List<AssetProperty> m_properties = new List<AssetProperty>();

        public AssetProperties(string name, AssetPropertyType type) : base(name, type) { }

        public int Size => m_properties.Count;
        public AssetProperty Get(int index) => m_properties[index];
        public AssetProperty FindByName(string name) => m_properties.FirstOrDefault(p => p.Name == name);
        public void Add(AssetProperty property) => m_properties.Add(property);
    }

    public partial class Asset : AssetProperties
    {
        public Asset(string name, AssetType assetType) : base(name, AssetPropertyType.Asset) { AssetType = assetType; }

        public AssetType AssetType { get; }

        /// <summary>The property blob of an RPC (entourage) asset; null when it has none.</summary>
        public byte[] PropertyBlob { get; set; }
    }

    public partial class AssetPropertyBoolean : AssetProperty { public AssetPropertyBoolean(string n, bool v) : base(n, AssetPropertyType.Boolean) { Value = v; } public bool Value { get; set; } }
    public partial class AssetPropertyEnum : AssetProperty { public AssetPropertyEnum(string n, int v) : base(n, AssetPropertyType.Enumeration) { Value = v; } public int Value { get; set; } }
    public partial class AssetPropertyInteger : AssetProperty { public AssetPropertyInteger(string n, int v) : base(n, AssetPropertyType.Integer) { Value = v; } public int Value { get; set; } }
    public partial class AssetPropertyFloat : AssetProperty { public AssetPropertyFloat(string n, float v) : base(n, AssetPropertyType.Float) { Value = v; } public float Value { get; set; } }
    public partial class AssetPropertyDouble : AssetProperty { public AssetPropertyDouble(string n, double v) : base(n, AssetPropertyType.Double1) { Value = v; } public double Value { get; set; } }
    public partial class AssetPropertyUInt64 : AssetProperty { public AssetPropertyUInt64(string n, ulong v) : base(n, AssetPropertyType.ULonglong) { Value = v; } public ulong Value { get; set; } }
    public partial class AssetPropertyString : AssetProperty { public AssetPropertyString(string n, string v) : base(n, AssetPropertyType.String) { Value = v; } public string Value { get; set; } }

    public partial class AssetPropertyDoubleArray2d : AssetProperty { public AssetPropertyDoubleArray2d(string n, double u, double v) : base(n, AssetPropertyType.Double2) { Value = new DoubleArray(new[] { u, v }); } public DoubleArray Value { get; } }

    public partial class AssetPropertyDoubleArray3d : AssetProperty
    {
        private readonly double[] m_values;
        public AssetPropertyDoubleArray3d(string n, XYZ v) : base(n, AssetPropertyType.Double3) { m_values = new[] { v.X, v.Y, v.Z }; }
        public IList<double> GetValueAsDoubles() => m_values.ToList();
    }

    public partial class AssetPropertyDoubleArray4d : AssetProperty
    {
        private readonly double[] m_values;
        public AssetPropertyDoubleArray4d(string n, double a, double b, double c, double d) : base(n, AssetPropertyType.Double4) { m_values = new[] { a, b, c, d }; }
        public IList<double> GetValueAsDoubles() => m_values.ToList();
    }

    public partial class AssetPropertyDoubleMatrix44 : AssetProperty
    {
        public AssetPropertyDoubleMatrix44(string n, IEnumerable<double> rowMajor16) : base(n, AssetPropertyType.Double44) { Value = new DoubleArray(rowMajor16); }
        public DoubleArray Value { get; }
    }

    public partial class AssetPropertyDistance : AssetProperty
    {
        private readonly ForgeTypeId m_unit;
        public AssetPropertyDistance(string n, double v, ForgeTypeId unit) : base(n, AssetPropertyType.Distance) { Value = v; m_unit = unit; }
        public double Value { get; set; }
        public ForgeTypeId GetUnitTypeId() => m_unit;
    }

    public partial class AssetPropertyList : AssetProperty
    {
        private readonly List<AssetProperty> m_values;
        public AssetPropertyList(string n, IEnumerable<AssetProperty> values) : base(n, AssetPropertyType.List) { m_values = new List<AssetProperty>(values); }
        public IList<AssetProperty> GetValue() => new List<AssetProperty>(m_values);
    }

    public static partial class AssetUtils
    {
        /// <summary>
        /// Copies the asset's RPC property blob into the buffer when it fits. Returns the blob's size (0 when it
        /// has none); a size above bufferSize means nothing was copied.
        /// </summary>
        public static int ExtractRPCBlobFromAsset(Asset asset, IntPtr buffer, int bufferSize)
        {
            byte[] blob = asset?.PropertyBlob;
            if (blob == null || blob.Length == 0) return 0;
            if (blob.Length <= bufferSize) Marshal.Copy(blob, 0, buffer, blob.Length);
            return blob.Length;
        }
    }
}

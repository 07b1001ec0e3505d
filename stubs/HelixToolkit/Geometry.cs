// Stand-in for HelixToolkit.Wpf.SharpDX's geometry buffers (Vector2/Vector3/Color4 collections, index
// collection, line/point/mesh geometry) and its Viewport3DX, whose bitmap render draws nothing here.
using System.Collections.Generic;
using System.Windows.Media.Imaging;
using SharpDX;

namespace HelixToolkit.Wpf.SharpDX
{
    public class Vector2Collection : List<Vector2> { }
    public class Vector3Collection : List<Vector3> { }
    public class Color4Collection : List<Color4> { }
    public class IntCollection : List<int> { }

    public abstract class Geometry3D
    {
        public Vector3Collection Positions { get; set; } = new Vector3Collection();
        public IntCollection Indices { get; set; } = new IntCollection();
        public Color4Collection Colors { get; set; } = new Color4Collection();
    }

    public class LineGeometry3D : Geometry3D { }
    public class PointGeometry3D : Geometry3D { }
    public class MeshGeometry3D : Geometry3D
    {
        public Vector3Collection Normals { get; set; } = new Vector3Collection();
        public Vector2Collection TextureCoordinates { get; set; } = new Vector2Collection();
    }

    public class Viewport3DX
    {
        /// <summary>Renders the scene to a bitmap; there is no GPU renderer here, so no bitmap.</summary>
        public BitmapSource RenderBitmap() => null;
    }
}

// Stand-in for the host API's direct-drawing namespace (Autodesk.Revit.DB.DirectContext3D): the draw
// context of the view being drawn (its camera, clip rectangle and clip planes), and the pixel rectangle. The stand-in host draws
// nothing: the context is that of no view (a camera at the origin, an empty clip rectangle, no planes).
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>A rectangle in pixels (window extents, clip rectangles).</summary>
    public partial class Rectangle
    {
        public Rectangle(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }

        public Rectangle(Rectangle other) : this(other.Left, other.Top, other.Right, other.Bottom) { }

        public int Left { get; }
        public int Top { get; }
        public int Right { get; }
        public int Bottom { get; }
    }
}

namespace Autodesk.Revit.DB.DirectContext3D
{
    public partial class Camera
    {
        public Camera() { }

        public Camera(Camera other)
        {
            Origin = other.Origin; ViewDirection = other.ViewDirection; UpDirection = other.UpDirection;
        }

        public XYZ Origin { get; set; } = XYZ.Zero;
        public XYZ ViewDirection { get; set; } = XYZ.BasisZ.Negate();
        public XYZ UpDirection { get; set; } = XYZ.BasisY;
    }

    public partial class ClipPlane
    {
        public ClipPlane(XYZ origin, XYZ normal) { Origin = origin; Normal = normal; }
        public XYZ Origin { get; }
        public XYZ Normal { get; }
    }

    public static partial class DrawContext
    {
        public static Camera GetCamera() => new Camera();
        public static Rectangle GetClipRectangle() => new Rectangle(0, 0, 0, 0);
        public static IList<ClipPlane> GetClipPlanes() => new List<ClipPlane>();
    }
}

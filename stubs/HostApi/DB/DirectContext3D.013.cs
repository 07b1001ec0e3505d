// Stand-in for the host API's DirectContext3D buffer classes that part 013 keeps behind its native
// handles (vertex format, index and vertex buffers, effect instance). The part only stores and
// returns them; the host draws nothing here, so they hold nothing.
namespace Autodesk.Revit.DB.DirectContext3D
{
    public partial class VertexFormat
    {
    }

    public partial class IndexBuffer
    {
    }

    public partial class VertexBuffer
    {
    }

    public partial class EffectInstance
    {
    }
}

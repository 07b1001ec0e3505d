/*
 * Wraps reference point elements and defines the ways a point can be hosted: on a plane, an edge
 * or a face, at an edge-face or edge-edge intersection, or relative to another point. Each host
 * kind derives from PointElementReferenceProxy, whose apply takes a native document and reference
 * point and returns a bool marshalled as one byte. The host classes only store references and
 * placement values. Edge and face setters check ElementReferenceType first and throw
 * ArgumentExceptionProxy on a mismatch, while the plane, edge-edge and point-relative setters
 * accept any reference.
 */
using Autodesk.Revit;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;

namespace Autodesk.Revit.Proxy.DB
{
  internal unsafe partial class ReferencePointProxy : ElementProxy
  {
    internal unsafe ReferencePointProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    /// <summary>
    /// Returns the native point from getPointElem, typed as ReferencePoint.
    /// </summary>
    internal global::ReferencePoint* getNativeObjectAsReferencePoint()
    {
      return getPointElem();
    }
  } // internal unsafe class ReferencePointProxy : ElementProxy
  internal abstract class PointElementReferenceProxy
  {
    [return: MarshalAs(UnmanagedType.U1)]
    internal abstract unsafe bool apply(global::ADocument* document, global::ReferencePoint* point);
  }

  internal unsafe partial class PointOnPlaneProxy : PointElementReferenceProxy
  {
    /// <summary>
    /// Plane reference plus placement values. m_position and m_xvec are UV values and m_offset a
    /// double, and none of them is validated when set.
    /// </summary>
    internal ReferenceProxy m_planeRef;
    internal UVProxy m_position;
    internal UVProxy m_xvec;
    internal double m_offset;
    public ReferenceProxy GetPlaneReference()
    {
      return m_planeRef;
    }
    /// <summary>
    /// Stores the reference without checking its type, unlike the edge and face setters.
    /// </summary>
    public void SetPlaneReference(ReferenceProxy planeReference)
    {
      m_planeRef = planeReference;
    }
    public UVProxy Position
    {
      get
      {
        return m_position;
      }
      set
      {
        m_position = value;
      }
    }
    public UVProxy XVec
    {
      get
      {
        return m_xvec;
      }
      set
      {
        m_xvec = value;
      }
    }
    public double Offset
    {
      get
      {
        return m_offset;
      }
      set
      {
        m_offset = value;
      }
    }
  } // internal unsafe class PointOnPlaneProxy : PointElementReferenceProxy

  internal unsafe partial class PointOnEdgeProxy : PointElementReferenceProxy
  {
    internal ReferenceProxy m_reference;
    internal PointLocationOnCurveProxy m_locationOnCurve;
    public ReferenceProxy GetEdgeReference()
    {
      return m_reference;
    }
    public void SetEdgeReference(ReferenceProxy reference)
    {
      // Only linear references are accepted as edges. When the check fails, the field keeps its
      // old value.
      if (reference.ElementReferenceType != ElementReferenceTypeProxy.REFERENCE_TYPE_LINEAR)
      {
        throw new Exceptions.ArgumentExceptionProxy(new Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\Source\\APIReferencePointProxy.cpp", 246, "Autodesk::Revit::Proxy::DB::PointOnEdgeProxy::SetEdgeReference"), "reference", "Must have ElementReferenceType of REFERENCE_TYPE_LINEAR");
      }
      m_reference = reference;
    }
    /// <summary>
    /// Read-only here; the internal field can be set from within the same assembly.
    /// </summary>
    public PointLocationOnCurveProxy LocationOnCurve
    {
      get
      {
        return m_locationOnCurve;
      }
    }
  } // internal unsafe class PointOnEdgeProxy : PointElementReferenceProxy

  internal unsafe partial class PointOnFaceProxy : PointElementReferenceProxy
  {
    internal ReferenceProxy m_reference;
    internal UVProxy m_uv;
    public ReferenceProxy GetFaceReference()
    {
      return m_reference;
    }
    public void SetFaceReference(ReferenceProxy reference)
    {
      // Face hosts require a surface reference, and a failed check leaves m_reference unchanged.
      if (reference.ElementReferenceType != ElementReferenceTypeProxy.REFERENCE_TYPE_SURFACE)
      {
        throw new Exceptions.ArgumentExceptionProxy(new Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\Source\\APIReferencePointProxy.cpp", 327, "Autodesk::Revit::Proxy::DB::PointOnFaceProxy::SetFaceReference"), "reference", "Must have ElementReferenceType of REFERENCE_TYPE_SURFACE");
      }
      m_reference = reference;
    }
    public UVProxy UV
    {
      get
      {
        return m_uv;
      }
      set
      {
        m_uv = value;
      }
    }
  } // internal unsafe class PointOnFaceProxy : PointElementReferenceProxy

  internal unsafe partial class PointOnEdgeFaceIntersectionProxy : PointElementReferenceProxy
  {
    internal ReferenceProxy m_edge;
    internal ReferenceProxy m_face;
    /// <summary>
    /// Exposed through OrientWithEdge, whose accessors marshal the bool as one byte.
    /// </summary>
    internal bool m_orientWithEdge;
    public ReferenceProxy GetEdgeReference()
    {
      return m_edge;
    }
    /// <summary>
    /// The edge and face setters each check only their own reference type, so the two can be set in
    /// either order.
    /// </summary>
    public void SetEdgeReference(ReferenceProxy edgeReference)
    {
      if (edgeReference.ElementReferenceType != ElementReferenceTypeProxy.REFERENCE_TYPE_LINEAR)
      {
        throw new Exceptions.ArgumentExceptionProxy(new Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\Source\\APIReferencePointProxy.cpp", 367, "Autodesk::Revit::Proxy::DB::PointOnEdgeFaceIntersectionProxy::SetEdgeReference"), "reference", "Must have ElementReferenceType of REFERENCE_TYPE_LINEAR");
      }
      m_edge = edgeReference;
    }
    public ReferenceProxy GetFaceReference()
    {
      return m_face;
    }
    public void SetFaceReference(ReferenceProxy reference)
    {
      if (reference.ElementReferenceType != ElementReferenceTypeProxy.REFERENCE_TYPE_SURFACE)
      {
        throw new Exceptions.ArgumentExceptionProxy(new Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\Source\\APIReferencePointProxy.cpp", 381, "Autodesk::Revit::Proxy::DB::PointOnEdgeFaceIntersectionProxy::SetFaceReference"), "reference", "Must have ElementReferenceType of REFERENCE_TYPE_SURFACE");
      }
      m_face = reference;
    }
    public bool OrientWithEdge
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return m_orientWithEdge;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        m_orientWithEdge = value;
      }
    }
  } // internal unsafe class PointOnEdgeFaceIntersectionProxy : PointElementReferenceProxy

  internal unsafe partial class PointOnEdgeEdgeIntersectionProxy : PointElementReferenceProxy
  {
    internal ReferenceProxy m_edge1;
    internal ReferenceProxy m_edge2;
    public ReferenceProxy GetEdgeReference1()
    {
      return m_edge1;
    }
    /// <summary>
    /// Neither edge setter here checks the reference type, so any two references, even the same one
    /// twice, are stored.
    /// </summary>
    public void SetEdgeReference1(ReferenceProxy edgeReference)
    {
      m_edge1 = edgeReference;
    }
    public ReferenceProxy GetEdgeReference2()
    {
      return m_edge2;
    }
    public void SetEdgeReference2(ReferenceProxy edgeReference)
    {
      m_edge2 = edgeReference;
    }
  } // internal unsafe class PointOnEdgeEdgeIntersectionProxy : PointElementReferenceProxy

  internal unsafe partial class PointRelativeToPointProxy : PointElementReferenceProxy
  {
    internal ReferenceProxy m_hostPointReference;
    public ReferenceProxy GetHostPointReference()
    {
      return m_hostPointReference;
    }
    /// <summary>
    /// Stores the host point reference without any type check.
    /// </summary>
    public void SetHostPointReference(ReferenceProxy hostPointReference)
    {
      m_hostPointReference = hostPointReference;
    }
  } // internal unsafe class PointRelativeToPointProxy : PointElementReferenceProxy
}

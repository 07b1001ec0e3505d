// Stands in for the members of part 094's partial proxies that their native halves give: the
// native object each proxy stands for (kept by APIObjectProxy), the write of a dimension segment's
// text override (the stand-in's native dimension is a bare block and keeps no text), and the
// release of owned native light objects.
using System;

namespace Autodesk.Revit.Proxy.DB
{
  internal unsafe partial class ExtrusionProxy { internal global::ExtrusionElem* getExtrusionElem() => (global::ExtrusionElem*) m_pNativeObject; }
  internal unsafe partial class LineAndTextAttrSymbolProxy { internal global::LineAndTextAttrSymbol* getAttrSymbol() => (global::LineAndTextAttrSymbol*) m_pNativeObject; }
  internal unsafe partial class ModelTextProxy { internal global::Text3dElem* getText3dElem() => (global::Text3dElem*) m_pNativeObject; }
  internal unsafe partial class ModelTextTypeProxy { internal global::Text3dAttrSymbol* getText3dAttrSymbol() => (global::Text3dAttrSymbol*) m_pNativeObject; }
  internal unsafe partial class Path3dProxy { internal global::Path3d* getPath3d() => (global::Path3d*) m_pNativeObject; }
  internal unsafe partial class ProjectInfoProxy { internal global::ProjectInfo* getProjectInfo() => (global::ProjectInfo*) m_pNativeObject; }
  internal unsafe partial class ReferencePointProxy { internal global::ReferencePoint* getPointElem() => (global::ReferencePoint*) m_pNativeObject; }
  internal unsafe partial class RevolutionProxy { internal global::RevolutionElem* getRevolutionElem() => (global::RevolutionElem*) m_pNativeObject; }
  internal unsafe partial class SweepProxy { internal global::SweepElem* getSweepElem() => (global::SweepElem*) m_pNativeObject; }
  internal unsafe partial class SweptBlendProxy { internal global::SweptBlendElem* getSweptBlendElem() => (global::SweptBlendElem*) m_pNativeObject; }

  internal unsafe partial class DimensionSegmentProxy
  {
    /// <summary>The segment's dimension: the one this proxy was made for, while it exists.</summary>
    internal global::Dimension* getDimension() => (global::Dimension*) m_pNativeObject;

    /// <summary>The stand-in's native dimension keeps no text: an override can't be written to it.</summary>
    internal static void setTextOverrideField(global::ADocument* document, global::Dimension* dimension, int index, DimensionSegmentTextFieldProxy field, string text)
    {
      if (dimension == null)
        throw new Autodesk.Revit.Proxy.Exceptions.InvalidOperationExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("DimensionSegment", 0, "setTextOverrideField"), "The dimension no longer exists.");
    }
  }
}

namespace Autodesk.Revit.Proxy.DB.Lighting
{
  internal partial class LightDistributionProxy
  {
    internal virtual unsafe void ReleaseUnmanagedResources(bool disposing)
    {
      if (m_pOwnedObject != null)
      {
        global::Module1.delete(m_pOwnedObject, 0UL);
        m_pOwnedObject = null;
      }
    }
  }

  internal partial class InitialIntensityProxy
  {
    internal virtual unsafe void ReleaseUnmanagedResources(bool disposing)
    {
      if (m_pOwnedObject != null)
      {
        global::Module1.delete(m_pOwnedObject, 0UL);
        m_pOwnedObject = null;
      }
    }
  }
}

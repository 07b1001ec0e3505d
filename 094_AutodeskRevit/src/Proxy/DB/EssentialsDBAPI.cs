/*
 * Proxy classes that wrap native Revit database objects behind managed accessors.
 * DimensionSegmentProxy sends each text setter through setTextOverrideField with its stored
 * document, dimension and segment index. DimensionProxy and the generic-form, type and model-text
 * proxies mostly cast native pointers for their base classes and hand them back. LocationProxy
 * moves its element through ElementTransformUtilsProxy. LocationPointProxy forwards Point and
 * Rotation to a LocationPointImpl subclass chosen by the caller's Type, so per-element behaviour
 * lives in those subclasses. Point setters turn an absolute target into a translation and call
 * LocationProxy.Move, and a false result becomes an exception.
 */
using Autodesk.Revit;
using System;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using Autodesk.Revit.Proxy.Exceptions;

namespace Autodesk.Revit.Proxy.DB
{
  internal partial class DimensionSegmentProxy : APIObjectProxy
  {
    /// <summary>
    /// Native document the segment belongs to. getADocument hands it back and it is passed along on
    /// every text override.
    /// </summary>
    unsafe global::ADocument* m_pADocument;
    /// <summary>
    /// Native id of the owning dimension. ReleaseUnmanagedResources frees it through Module1.ojq
    /// and then nulls it.
    /// </summary>
    unsafe global::ElementId* m_pDimensionId;
    /// <summary>
    /// Position of this segment within its dimension, passed unchanged to the native text override
    /// call.
    /// </summary>
    int m_SegmentIndex;
    /// <summary>
    /// Frees the dimension id before the base release runs, then nulls the field so no stale
    /// pointer is kept for a later release.
    /// </summary>
    public override unsafe void ReleaseUnmanagedResources()
    {
      global::Module1.ojq((void*)m_pDimensionId);
      m_pDimensionId = null;
      base.ReleaseUnmanagedResources();
    }
    /// <summary>
    /// These setters are write-only. Each picks one DimensionSegmentTextFieldProxy member and sends
    /// the string to setTextOverrideField, so no value can be read back through them.
    /// </summary>
    public string Prefix { set { setTextOverrideField(DimensionSegmentTextFieldProxy.PrefixField, value); } }
    public string Suffix { set { setTextOverrideField(DimensionSegmentTextFieldProxy.SuffixField, value); } }
    public string Above { set { setTextOverrideField(DimensionSegmentTextFieldProxy.AboveField, value); } }
    public string Below { set { setTextOverrideField(DimensionSegmentTextFieldProxy.BelowField, value); } }
    public string ValueOverride { set { setTextOverrideField(DimensionSegmentTextFieldProxy.ValueOverrideField, value); } }
    /// <summary>
    /// Returns false when getDimension yields null; otherwise returns whatever Module1.oiq reports
    /// for that dimension.
    /// </summary>
    public unsafe bool IsTextPositionAdjustable()
    {
      global::Dimension* p_dimension = getDimension();
      if (null != p_dimension)
      {
        return global::Module1.oiq(p_dimension);
      }
      return false;
    }
    internal unsafe global::ADocument* getADocument()
    {
      return m_pADocument;
    }
    /// <summary>
    /// Gathers what the five-argument overload needs: the document from getADocument, the dimension
    /// from getDimension and m_SegmentIndex. It forwards these with the field and the text, passing
    /// the dimension pointer on as is, even when it is null.
    /// </summary>
    unsafe internal void setTextOverrideField(DimensionSegmentTextFieldProxy field, string text)
    {
      global::Dimension* p_dimension = getDimension();
      int index = m_SegmentIndex;
      setTextOverrideField(getADocument(), p_dimension, index, field, text);
    }
  } // internal class DimensionSegmentProxy : APIObjectProxy
}

//===============================================================================================================================

namespace Autodesk.Revit.Proxy.DB
{
  /// <summary>
  /// Adds a release hook to ElementProxy: Dispose calls ReleaseUnmanagedResources with the same
  /// flag and then the base Dispose.
  /// </summary>
  internal unsafe class DimensionProxy : ElementProxy
  {
    internal unsafe DimensionProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    private void ReleaseUnmanagedResourcesImpl1()
    {
      ReleaseUnmanagedResources(true);
    }
    private void ReleaseUnmanagedResourcesImpl2()
    {
      ReleaseUnmanagedResources(false);
    }
    /// <summary>
    /// Empty here. An override can free extra native state; the flag tells it whether it runs from
    /// Dispose (true) or from the finalizer path (false).
    /// </summary>
    internal virtual void ReleaseUnmanagedResources(bool disposing)
    {
    }
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    protected override void Dispose(bool disposing)
    {
      // try/finally makes the base Dispose run even if the release hook throws, so the element's
      // own resources are still released.
      if (disposing)
      {
        try
        {
          ReleaseUnmanagedResourcesImpl1();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        try
        {
          ReleaseUnmanagedResourcesImpl2();
        }
        finally
        {
          base.Dispose(false);
        }
      }
    }
  } // internal unsafe class DimensionProxy : ElementProxy
}

//===============================================================================================================================

namespace Autodesk.Revit.Proxy.DB
{
  internal unsafe partial class ExtrusionProxy : GenericFormProxy
  {
    /// <summary>
    /// Both constructors cast the ExtrusionElem pointer to GenSweep, the type GenericFormProxy
    /// takes. The one-argument form leaves the ownership flag to the base default.
    /// </summary>
    internal ExtrusionProxy(global::ExtrusionElem* pObject, bool owned) : base((global::GenSweep*)pObject, owned) { }
    internal ExtrusionProxy(global::ExtrusionElem* pObject) : base((global::GenSweep*)pObject) { }
    internal global::ExtrusionElem* getNativeObjectAsExtrusionElem()
    {
      return getExtrusionElem();
    }
  } // internal unsafe class ExtrusionProxy : GenericFormProxy
}

//===============================================================================================================================

namespace Autodesk.Revit.Proxy.DB
{
  internal unsafe partial class LineAndTextAttrSymbolProxy : ElementTypeProxy
  {
    /// <summary>
    /// Passes owned as false unless the caller supplies it.
    /// </summary>
    internal unsafe LineAndTextAttrSymbolProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::LineAndTextAttrSymbol* getNativeObjectAsLineAndTextAttrSymbol()
    {
      return getAttrSymbol();
    }
  } // internal unsafe class LineAndTextAttrSymbolProxy : ElementTypeProxy
}

//===============================================================================================================================

namespace Autodesk.Revit.Proxy.DB
{
  internal unsafe class GridTypeProxy : LineAndTextAttrSymbolProxy
  {
    /// <summary>
    /// Casts GridAttributes to LineAndTextAttrSymbol so the shared base can hold it. The
    /// one-argument form leaves ownership to the base default.
    /// </summary>
    internal GridTypeProxy(global::GridAttributes* pObject, bool owned) : base((global::LineAndTextAttrSymbol*)pObject, owned) { }
    internal GridTypeProxy(global::GridAttributes* pObject) : base((global::LineAndTextAttrSymbol*)pObject) { }
  }
}

//===============================================================================================================================

namespace Autodesk.Revit.Proxy.DB
{
  internal unsafe class LevelTypeProxy : LineAndTextAttrSymbolProxy
  {
    /// <summary>
    /// Same pattern as GridTypeProxy, with LevelAttributes as the native type.
    /// </summary>
    internal LevelTypeProxy(global::LevelAttributes* pObject, bool owned) : base((global::LineAndTextAttrSymbol*)pObject, owned) { }
    internal LevelTypeProxy(global::LevelAttributes* pObject) : base((global::LineAndTextAttrSymbol*)pObject) { }
  }
}

//===============================================================================================================================

namespace Autodesk.Revit.Proxy.DB
{
  internal unsafe class LocationProxy : APIObjectProxy
  {
    /// <summary>
    /// Keeps only the element proxy. The document and the native element are fetched from it on
    /// each call, not cached.
    /// </summary>
    internal LocationProxy(ElementProxy pElement) { m_pElement = pElement; }
    ElementProxy m_pElement;
    /// <summary>
    /// Returns false only when MoveElement throws ApplicationExceptionProxy. A null translation
    /// throws, and other exception types pass through to the caller.
    /// </summary>
    public bool Move(XYZProxy translation)
    {
      if (null == translation)
      {
        throw new ArgumentNullExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\Source\\APILocationProxy.cpp", 50, "Autodesk::Revit::Proxy::DB::LocationProxy::Move"), "moveVec");
      }
      try
      {
        ElementIdProxy elementId = getAPIElement().Id;
        ElementTransformUtilsProxy.MoveElement(getAPIElement().Document, elementId, translation);
      }
      catch (ApplicationExceptionProxy)
      {
        return false;
      }
      return true;
    }
    /// <summary>
    /// Casts whatever the element proxy's getElement returns to the native Element type.
    /// </summary>
    internal global::Element* getElement()
    {
      return (global::Element*)getAPIElement().getElement();
    }
    internal ElementProxy getAPIElement()
    {
      return m_pElement;
    }
    /// <summary>
    /// Reaches the native document through the element's Document proxy on every call.
    /// </summary>
    internal unsafe global::ADocument* getADocument()
    {
      return (global::ADocument*)(m_pElement.Document.getADocument());
    }
  } // internal class LocationProxy : APIObjectProxy
}

//===============================================================================================================================

namespace Autodesk.Revit.Proxy.DB
{
  /// <summary>
  /// Base for per-element point behaviour. Point get returns null and Rotation always throws unless
  /// a subclass overrides them, while the Point setter logic is shared.
  /// </summary>
  internal unsafe abstract class LocationPointImpl
  {
    private LocationProxy m_pLocation;
    public LocationPointImpl(LocationProxy pLocation)
    {
      m_pLocation = pLocation;
    }
    public virtual XYZProxy Point
    {
      get
      {
        return null;
      }
      set
      {
        if (null == value)
        {
          throw new ArgumentNullExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\Source\\APILocationPointImpl.cpp", 33, "Autodesk::Revit::Proxy::DB::LocationPointImpl::Point::set"), "value");
        }
        // Reads the current point through the virtual getter, so a subclass's override supplies
        // it. Example: a current point of (1, 2, 3) and a target of (4, 2, 0) give a move of (3,
        // 0, -3).
        XYZProxy pNow = this.Point;
        XYZProxy pMove = new XYZProxy(value.X - pNow.X, value.Y - pNow.Y, value.Z - pNow.Z);
        // Move reports failure as false; here that becomes an InvalidOperationExceptionProxy, so
        // callers of the setter cannot miss it.
        if (!m_pLocation.Move(pMove))
        {
          throw new InvalidOperationExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\Source\\APILocationPointImpl.cpp", 41, "Autodesk::Revit::Proxy::DB::LocationPointImpl::Point::set"), "Failed to move the element.");
        }
      }
    }
    public virtual double Rotation
    {
      get
      {
        throw new InvalidOperationExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\Source\\APILocationPointImpl.cpp", 46, "Autodesk::Revit::Proxy::DB::LocationPointImpl::Rotation::get"), "The rotation property is not supported for the Element related to this LocationPoint.");
      }
    }
    /// <summary>
    /// Lets subclasses reach the location, and through it the element, without exposing the field.
    /// </summary>
    protected LocationProxy Location
    {
      get
      {
        return m_pLocation;
      }
    }
  } // internal unsafe abstract class LocationPointImpl
}

//===============================================================================================================================

namespace Autodesk.Revit.Proxy.DB
{
  internal class LocationPointImplModelText : LocationPointImpl
  {
    public LocationPointImplModelText(LocationProxy pLocation) : base(pLocation) { }
    /// <summary>
    /// Overrides only the setter, and that setter just calls the base one, so reads and writes
    /// behave as in LocationPointImpl.
    /// </summary>
    public override XYZProxy Point
    {
      set
      {
        base.Point = value;
      }
    }
  } // internal class LocationPointImplModelText : LocationPointImpl
}

//===============================================================================================================================

namespace Autodesk.Revit.Proxy.DB
{
  internal unsafe partial class ModelTextProxy : ElementProxy
  {
    /// <summary>
    /// Returns the native 3D text element from getText3dElem without further checks.
    /// </summary>
    internal global::Text3dElem* getNativeObjectAsText3dElem()
    {
      return getText3dElem();
    }
  } // internal unsafe class ModelTextProxy : ElementProxy
}

//===============================================================================================================================

namespace Autodesk.Revit.Proxy.DB
{
  internal unsafe class LocationPointImplSpotDimension : LocationPointImpl
  {
    public LocationPointImplSpotDimension(LocationProxy pLocation) : base(pLocation) { }
    /// <summary>
    /// Every assignment throws, so spot dimensions cannot be moved through
    /// LocationPointProxy.Point. Reading still uses the inherited getter.
    /// </summary>
    public override XYZProxy Point
    {
      set
      {
        throw new InvalidOperationExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\Source\\APILocationPointImplSpotDimension.cpp", 44, "Autodesk::Revit::Proxy::DB::LocationPointImplSpotDimension::Point::set"), "Setting this property is not supported for the Element related to this LocationPoint.");
      }
    }
  } // internal unsafe class LocationPointImplSpotDimension : LocationPointImpl
}

//===============================================================================================================================

namespace Autodesk.Revit.Proxy.DB
{
  internal unsafe class LocationPointProxy : LocationProxy
  {
    /// <summary>
    /// pType must be a LocationPointImpl subclass with a public constructor taking one
    /// LocationProxy, because Activator.CreateInstance passes this object as the only argument. A
    /// type that is not a LocationPointImpl leaves the impl null, and Point and Rotation then
    /// throw.
    /// </summary>
    internal LocationPointProxy(ElementProxy pElement, Type pType) : base(pElement)
    {
      bool ok = false;
      try
      {
        object[] args = new object[1] { this };
        m_pLocationPointImpl = Activator.CreateInstance(pType, args) as LocationPointImpl;
        ok = true;
      }
      finally
      {
        // Runs only when CreateInstance threw. The base proxy is disposed before the exception
        // leaves the constructor.
        if (!ok)
        {
          base.Dispose(true);
        }
      }
    }
    public XYZProxy Point
    {
      get
      {
        if (this.LocationPointImpl != null)
        {
          // Builds a fresh XYZProxy, so changing the result does not touch the impl's point. The
          // impl getter is called once per coordinate.
          return new XYZProxy(this.LocationPointImpl.Point.X, this.LocationPointImpl.Point.Y, this.LocationPointImpl.Point.Z);
        }
        else
        {
          throw new InvalidOperationExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\Source\\APILocationPointProxy.cpp", 42, "Autodesk::Revit::Proxy::DB::LocationPointProxy::Point::get"), string.Empty);
        }
      }
      set
      {
        if (this.LocationPointImpl != null)
        {
          // The impl decides whether the element can move; LocationPointImplSpotDimension, for
          // example, always refuses.
          this.LocationPointImpl.Point = value;
        }
        else
        {
          throw new InvalidOperationExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\Source\\APILocationPointProxy.cpp", 50, "Autodesk::Revit::Proxy::DB::LocationPointProxy::Point::set"), string.Empty);
        }
      }
    }
    public double Rotation
    {
      get
      {
        if (this.LocationPointImpl != null)
        {
          return this.LocationPointImpl.Rotation;
        }
        else
        {
          throw new InvalidOperationExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\Source\\APILocationPointProxy.cpp", 58, "Autodesk::Revit::Proxy::DB::LocationPointProxy::Rotation::get"), string.Empty);
        }
      }
    }
    /// <summary>
    /// Set once in the constructor and never replaced.
    /// </summary>
    private LocationPointImpl m_pLocationPointImpl;
    private protected LocationPointImpl LocationPointImpl
    {
      get
      {
        return m_pLocationPointImpl;
      }
    }
  } // internal class LocationPointProxy : LocationProxy
}

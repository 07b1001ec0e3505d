// Stands in for the weak links from part 040's proxies to their native objects that the part
// names but does not define (the workset collector's link) or defines only in part (the other
// links' isValid / assign / getValidPtr). A link holds the native pointer it was assigned.
using System;

namespace Autodesk.Revit
{
  internal unsafe class FilteredWorksetCollectorWeakRef : IDisposable
  {
    private FilteredWorksetCollector* m_target;

    internal void assign(FilteredWorksetCollector* pObject)
    {
      m_target = pObject;
    }

    internal bool isValid()
    {
      return m_target != null;
    }

    internal FilteredWorksetCollector* getValidPtr()
    {
      Module1.validateNativeInstance(m_target);
      return m_target;
    }

    public void Dispose()
    {
      m_target = null;
    }
  }
}

namespace Autodesk.Revit
{
  internal partial class ForgeDataConnectionWeakRef
  {
    internal unsafe bool isValid()
    {
      return Module1.GetProxyLinkTarget((ProxyLink*)m_weakPtr) != null;
    }
  }

  internal partial class TritonMeshGeometryWeakRef
  {
    internal unsafe bool isValid()
    {
      return Module1.GetProxyLinkTarget((ProxyLink*)m_weakPtr) != null;
    }
  }

  internal partial class ProjectParameterAccessWeakRef
  {
    internal unsafe void assign(ProjectParameterAccess* pObject)
    {
      deleteWeakPointer();
      m_weakPtr = (NativeProjectParameterLink*)Module1.@new(8);
      Module1.ConstructProxyLink((ProxyLink*)m_weakPtr, (ReferenceableClass*)pObject);
    }

    internal unsafe bool isValid()
    {
      return Module1.GetProxyLinkTarget((ProxyLink*)m_weakPtr) != null;
    }
  }

  internal partial class WorksetFilterWeakRef
  {
    internal unsafe void assign(WorksetFilter* pObject)
    {
      deleteWeakPointer();
      m_weakPtr = (NativeWeakTarget*)Module1.@new(8);
      Module1.ConstructProxyLink((ProxyLink*)m_weakPtr, (ReferenceableClass*)pObject);
    }

    internal unsafe bool isValid()
    {
      return Module1.GetProxyLinkTarget((ProxyLink*)m_weakPtr) != null;
    }

    internal unsafe WorksetFilter* getValidPtr()
    {
      Module1.validateManagedInstance(m_weakPtr);
      WorksetFilter* result = (WorksetFilter*)Module1.GetProxyLinkTarget((ProxyLink*)m_weakPtr);
      Module1.validateNativeInstance(result);
      return result;
    }
  }
}

namespace Autodesk.Revit.Proxy.DB
{
  internal partial class WorksetFilterProxy
  {
    internal unsafe WorksetFilterProxy(WorksetFilter* @object, bool owned)
    {
      m_wpRefObject = new Autodesk.Revit.WorksetFilterWeakRef();
      if (owned) m_pOwnedObject = @object; else m_wpRefObject.assign(@object);
    }

    internal unsafe WorksetFilterProxy(WorksetFilter* @object) : this(@object, false)
    {
    }

    internal virtual void ReleaseUnmanagedResources(bool disposing)
    {
    }
  }
}

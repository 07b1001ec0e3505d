// Stands in for the members of part 100's weak links to native objects that the part's proxies call
// but the links do not define: isValid, getValidPtr and assign. A link holds its target through the
// native proxy link helpers of Module1.
namespace Autodesk.Revit
{
  internal partial class CodeCheckingParameterServiceDataWeakHandle
  {
    internal unsafe bool isValid()
    {
      return Module1.getProxyLinkTarget((ProxyLink*)m_weakPtr) != null;
    }

    internal unsafe void assign(CodeCheckingParameterServiceData* pObject)
    {
      deleteWeakPointer();
      m_weakPtr = (NativeCodeCheckingWeakPointer*)Module1.@new(8);
      Module1.setProxyLinkTarget((ProxyLink*)m_weakPtr, (ReferenceableClass*)pObject);
    }
  }

  internal partial class ConnectionTypeChangedServiceDataWeakHandle
  {
    internal unsafe bool isValid()
    {
      return Module1.getProxyLinkTarget((ProxyLink*)m_weakPtr) != null;
    }

    internal unsafe void assign(ConnectionTypeChangedServiceData* pObject)
    {
      deleteWeakPointer();
      m_weakPtr = (NativeConnectionTypeChangedWeakPointer*)Module1.@new(8);
      Module1.setProxyLinkTarget((ProxyLink*)m_weakPtr, (ReferenceableClass*)pObject);
    }
  }

  internal partial class ExtElemChangeBeamSectionRegistryWeakHandle
  {
    internal unsafe bool isValid()
    {
      return Module1.getProxyLinkTarget((ProxyLink*)m_weakPtr) != null;
    }

    internal unsafe ExtElemChangeBeamSectionRegistry* getValidPtr()
    {
      Module1.validateManagedInstance(m_weakPtr);
      ExtElemChangeBeamSectionRegistry* target = (ExtElemChangeBeamSectionRegistry*)Module1.getProxyLinkTarget((ProxyLink*)m_weakPtr);
      Module1.validateNativeInstance(target);
      return target;
    }

    internal unsafe void assign(ExtElemChangeBeamSectionRegistry* pObject)
    {
      deleteWeakPointer();
      m_weakPtr = (NativeExtElemRegistryWeakPointer*)Module1.@new(8);
      Module1.setProxyLinkTarget((ProxyLink*)m_weakPtr, (ReferenceableClass*)pObject);
    }
  }

  internal partial class FramingProfileServiceDataWeakHandle
  {
    internal unsafe bool isValid()
    {
      return Module1.getProxyLinkTarget((ProxyLink*)m_weakPtr) != null;
    }

    internal unsafe void assign(FramingProfileServiceData* pObject)
    {
      deleteWeakPointer();
      m_weakPtr = (NativeFramingProfileWeakPointer*)Module1.@new(8);
      Module1.setProxyLinkTarget((ProxyLink*)m_weakPtr, (ReferenceableClass*)pObject);
    }
  }

  internal partial class IExtElemChangeBeamSectionWeakHandle
  {
    internal unsafe bool isValid()
    {
      return Module1.getProxyLinkTarget((ProxyLink*)m_weakPtr) != null;
    }

    internal unsafe void assign(IExtElemChangeBeamSection* pObject)
    {
      deleteWeakPointer();
      m_weakPtr = (NativeExtElemSectionWeakPointer*)Module1.@new(8);
      Module1.setProxyLinkTarget((ProxyLink*)m_weakPtr, (ReferenceableClass*)pObject);
    }
  }

  internal partial class SteelElementCellWeakPtr
  {
    internal unsafe bool isValid()
    {
      return Module1.getProxyLinkTarget((ProxyLink*)m_weakPtr) != null;
    }

    internal unsafe SteelElementCell* getValidPtr()
    {
      Module1.validateManagedInstance(m_weakPtr);
      SteelElementCell* target = (SteelElementCell*)Module1.getProxyLinkTarget((ProxyLink*)m_weakPtr);
      Module1.validateNativeInstance(target);
      return target;
    }

    internal unsafe void assign(SteelElementCell* pObject)
    {
      deleteWeakPointer();
      m_weakPtr = (NativeSteelElementCellLink*)Module1.@new(8);
      Module1.setProxyLinkTarget((ProxyLink*)m_weakPtr, (ReferenceableClass*)pObject);
    }
  }

  internal partial class StructuralConnectionTypeInfoDataWeakHandle
  {
    internal unsafe bool isValid()
    {
      return Module1.getProxyLinkTarget((ProxyLink*)m_weakPtr) != null;
    }
  }

  internal partial class StructuralConnectionsProviderRegistryWeakPtr
  {
    internal unsafe bool isValid()
    {
      return Module1.getProxyLinkTarget((ProxyLink*)m_weakPtr) != null;
    }

    internal unsafe StructuralConnectionsProviderRegistry* getValidPtr()
    {
      Module1.validateManagedInstance(m_weakPtr);
      StructuralConnectionsProviderRegistry* target = (StructuralConnectionsProviderRegistry*)Module1.getProxyLinkTarget((ProxyLink*)m_weakPtr);
      Module1.validateNativeInstance(target);
      return target;
    }

    internal unsafe void assign(StructuralConnectionsProviderRegistry* pObject)
    {
      deleteWeakPointer();
      m_weakPtr = (NativeConnectionsProviderRegistryLink*)Module1.@new(8);
      Module1.setProxyLinkTarget((ProxyLink*)m_weakPtr, (ReferenceableClass*)pObject);
    }
  }

  internal partial class StructuralConnectionsProviderWeakPtr
  {
    internal unsafe bool isValid()
    {
      return Module1.getProxyLinkTarget((ProxyLink*)m_weakPtr) != null;
    }
  }

  internal partial class StructuralSectionsServiceWeakPtr
  {
    internal unsafe bool isValid()
    {
      return Module1.getProxyLinkTarget((ProxyLink*)m_weakPtr) != null;
    }

    internal unsafe void assign(StructuralSectionsServiceData* pObject)
    {
      deleteWeakPointer();
      m_weakPtr = (NativeSectionsServiceDataLink*)Module1.@new(8);
      Module1.setProxyLinkTarget((ProxyLink*)m_weakPtr, (ReferenceableClass*)pObject);
    }
  }

}

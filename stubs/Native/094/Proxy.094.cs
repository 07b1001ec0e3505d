// Stands in for the host's internal proxy types (Autodesk.Revit.Proxy.*) that parts 094 and 029
// use and that neither part defines: the proxies of host objects (documents, element ids, views,
// references, ...) which here hold the host API stand-in's object, the proxy interfaces through
// which the native side calls managed servers, the native wrappers of native servers, and the
// proxy exceptions. The external-data proxies, which do the host's work, are in ExternalData.094.cs.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Autodesk.Revit.Proxy.DB
{
  /// <summary>Base of the proxies of host objects: the native object it wraps, and whether it owns it.</summary>
  internal unsafe class APIObjectProxy : IDisposable
  {
    protected void* m_pNativeObject;
    protected bool m_owned;

    internal APIObjectProxy()
    {
    }

    internal APIObjectProxy(void* pNativeObject, bool owned = false)
    {
      m_pNativeObject = pNativeObject;
      m_owned = owned;
    }

    internal void* NativeObject => m_pNativeObject;

    public virtual bool IsValidObject => true;

    public virtual void ReleaseUnmanagedResources()
    {
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>Proxy of a host object: holds the host API stand-in's object.</summary>
  internal class HostObjectProxy<T> : APIObjectProxy where T : class
  {
    internal HostObjectProxy(T hostObject)
    {
      HostObject = hostObject;
    }

    internal T HostObject { get; }
  }

  internal unsafe class DocumentProxy : HostObjectProxy<Autodesk.Revit.DB.Document>
  {
    internal DocumentProxy(Autodesk.Revit.DB.Document document) : base(document)
    {
    }

    internal global::ADocument* getADocument() => (global::ADocument*) m_pNativeObject;
    internal global::ControlledConstDocAccess* getNativeObjectAsControlledConstDocAccess() => (global::ControlledConstDocAccess*) m_pNativeObject;
  }

  internal unsafe class ElementProxy : APIObjectProxy
  {
    internal ElementProxy()
    {
    }

    internal ElementProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned)
    {
    }

    /// <summary>The host API element the proxy stands for, when the stand-in has one.</summary>
    internal Autodesk.Revit.DB.Element HostElement { get; set; }
    internal DocumentProxy Document => HostElement == null ? null : new DocumentProxy(HostElement.Document);
    internal ElementIdProxy Id => HostElement == null ? null : new ElementIdProxy(HostElement.Id.Value);
    internal global::Element* getNativeObjectAsElement() => (global::Element*) m_pNativeObject;
    internal global::Element* getElement() => (global::Element*) m_pNativeObject;
  }

  internal unsafe class ViewProxy : ElementProxy
  {
    internal ViewProxy()
    {
    }

    internal ViewProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned)
    {
    }

    internal Autodesk.Revit.DB.View HostObject { get; set; }
    internal global::DBView* getNativeObjectAsDBView() => (global::DBView*) m_pNativeObject;
  }

  /// <summary>An element id by value: equal values are equal proxies.</summary>
  internal class ElementIdProxy : IEquatable<ElementIdProxy>
  {
    internal ElementIdProxy(long value)
    {
      Value = value;
    }

    internal long Value { get; }
    public bool Equals(ElementIdProxy other) => !(other is null) && other.Value == Value;
    public override bool Equals(object obj) => Equals(obj as ElementIdProxy);
    public override int GetHashCode() => Value.GetHashCode();
  }

  internal unsafe class ColorProxy : HostObjectProxy<Autodesk.Revit.DB.Color>
  {
    internal ColorProxy(Autodesk.Revit.DB.Color color) : base(color)
    {
    }

    /// <summary>A native color value: red in the low byte, then green, then blue.</summary>
    internal ColorProxy(uint value) : this(new Autodesk.Revit.DB.Color((byte) value, (byte) (value >> 8), (byte) (value >> 16)))
    {
    }

    internal global::AColor* getAColor() => (global::AColor*) m_pNativeObject;
  }

  internal unsafe class ReferenceProxy : HostObjectProxy<Autodesk.Revit.DB.Reference>
  {
    internal ReferenceProxy(Autodesk.Revit.DB.Reference reference) : base(reference)
    {
    }

    internal ElementReferenceTypeProxy ElementReferenceType => (ElementReferenceTypeProxy) (int) HostObject.ElementReferenceType;
    internal global::Pick* getNativeObjectAsPick() => (global::Pick*) m_pNativeObject;
    internal global::Pick* getNativeObjectAsConstPick() => (global::Pick*) m_pNativeObject;
  }

  /// <summary>Numbered as the public ElementReferenceType.</summary>
  internal enum ElementReferenceTypeProxy
  {
    REFERENCE_TYPE_NONE = 0,
    REFERENCE_TYPE_LINEAR = 1,
    REFERENCE_TYPE_SURFACE = 2,
    REFERENCE_TYPE_FOREIGN = 3,
    REFERENCE_TYPE_INSTANCE = 4,
    REFERENCE_TYPE_CUT_EDGE = 5,
    REFERENCE_TYPE_MESH = 6,
  }

  internal class XYZProxy : APIObjectProxy
  {
    internal XYZProxy(double x, double y, double z)
    {
      X = x;
      Y = y;
      Z = z;
    }

    internal double X { get; }
    internal double Y { get; }
    internal double Z { get; }
  }

  internal static class ElementTransformUtilsProxy
  {
    /// <summary>Moves the element by the translation; an element the host stand-in does not hold can't move.</summary>
    internal static void MoveElement(DocumentProxy document, ElementIdProxy elementId, XYZProxy translation)
    {
      Autodesk.Revit.DB.Element element = document == null || elementId == null ? null : document.HostObject.GetElement(new Autodesk.Revit.DB.ElementId(elementId.Value));
      if (!(element?.Location is Autodesk.Revit.DB.LocationPoint point))
        throw new Autodesk.Revit.Proxy.Exceptions.ApplicationExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("ElementTransformUtils", 0, "MoveElement"), "The element can't be moved.");
      point.Point = new Autodesk.Revit.DB.XYZ(point.Point.X + translation.X, point.Point.Y + translation.Y, point.Point.Z + translation.Z);
    }
  }

  internal unsafe class TransformProxy : HostObjectProxy<Autodesk.Revit.DB.Transform>
  {
    internal TransformProxy(Autodesk.Revit.DB.Transform transform) : base(transform)
    {
    }

    internal global::Trf* getNativeObjectAsTrf() => (global::Trf*) m_pNativeObject;
  }

  internal class OutlineProxy : HostObjectProxy<Autodesk.Revit.DB.Outline>
  {
    internal OutlineProxy(Autodesk.Revit.DB.Outline outline) : base(outline)
    {
    }
  }

  /// <summary>The display style as the native side passes it; it reads as the public enum.</summary>
  internal struct DisplayStyleProxy
  {
    readonly int m_value;

    DisplayStyleProxy(int value)
    {
      m_value = value;
    }

    public static explicit operator DisplayStyleProxy(int value) => new DisplayStyleProxy(value);
    public static explicit operator int(DisplayStyleProxy value) => value.m_value;
    public static implicit operator Autodesk.Revit.DB.DisplayStyle(DisplayStyleProxy value) => (Autodesk.Revit.DB.DisplayStyle)value.m_value;
  }

  internal class FailureResolutionProxy : APIObjectProxy
  {
  }

  internal class ExternalDataTypeServerFailureResolutionProxy : FailureResolutionProxy
  {
  }

  /// <summary>Numbered as the public ExternalDataInstanceStatus.</summary>
  internal enum ExternalDataInstanceStatusProxy
  {
    Ok = 0,
    CannotAccessExternalData = 1,
    OutOfDate = 2,
    LOADED = 3,
  }

  internal class GenericRepoProxy : APIObjectProxy
  {
    internal List<KeyValuePair<string, string>> Pairs { get; } = new List<KeyValuePair<string, string>>();
  }

  internal class GenericRepoLocalStorageProxy : APIObjectProxy
  {
  }

  /// <summary>What the native side asks of an external data type server.</summary>
  internal interface IExternalDataTypeServerBase : Autodesk.Revit.Proxy.DB.ExternalService.IExternalServerBase
  {
    IList<ExternalDataPropertyInfoProxy> GetTypePropertiesNames();
    ExternalDataInstanceProxy AddData(DocumentProxy doc);
    void DataRemoved(DocumentProxy doc, ExternalDataInstanceProxy data);
    ExternalDataInstanceStatusProxy GetStatus(ExternalDataInstanceProxy data);
    ExternalDataInstanceProxy GetLatestVersion(ExternalDataInstanceProxy data);
    void UpdateToLatestVersion(DocumentProxy doc, ElementIdProxy handleId, ExternalDataInstanceProxy data);
    IList<ExternalDataPropertyInfoProxy> GetAllParameters(ExternalDataInstanceProxy data);
    string GetExternalObjectOriginalId(ExternalDataInstanceProxy data, int objectKey);
    int GetObjectKey(ExternalDataInstanceProxy data, string externalObjectId);
  }

  internal interface IExternalUIServerBase : Autodesk.Revit.Proxy.DB.ExternalService.IExternalServerBase
  {
  }

  internal interface IGenericRepoHelperBase : ProxyInterfaceBase
  {
  }

  internal interface ILightboxClientCallbackBase : ProxyInterfaceBase
  {
  }

  /// <summary>A native repository helper; the stand-in host has none of its own.</summary>
  internal class IGenericRepoHelperNativeWrapper : IGenericRepoHelperBase, IDisposable
  {
    public void Dispose()
    {
    }
  }

  /// <summary>A native lightbox callback; the stand-in host has none of its own.</summary>
  internal class ILightboxClientCallbackNativeWrapper : ILightboxClientCallbackBase, IDisposable
  {
    public void Dispose()
    {
    }
  }
}

// The proxy namespaces that 094's files import and take no type from.
namespace Autodesk.Revit.Proxy.DB.Cache { internal static class Namespace { } }
namespace Autodesk.Revit.Proxy.DB.Characterize { internal static class Namespace { } }
namespace Autodesk.Revit.Proxy.DB.Visual { internal static class Namespace { } }
namespace Autodesk.Revit.Proxy.DB.Extensibility { internal static class Namespace { } }
namespace Autodesk.Revit.Proxy.DB.Analysis { internal static class Namespace { } }
namespace Autodesk.Revit.Proxy.DB.Architecture { internal static class Namespace { } }
namespace Autodesk.Revit.Proxy.DBExtensions { internal static class Namespace { } }
namespace Autodesk.Revit.Proxy.Internal { internal static class Namespace { } }
namespace Autodesk.Revit.DB.Visual { internal static class Namespace { } }

namespace Autodesk.Revit.Proxy.DB.ExtensibleStorage
{
  internal unsafe class EntityProxy : Autodesk.Revit.Proxy.DB.HostObjectProxy<Autodesk.Revit.DB.ExtensibleStorage.Entity>
  {
    internal EntityProxy(Autodesk.Revit.DB.ExtensibleStorage.Entity entity) : base(entity)
    {
    }

    internal global::ESEntity* getNativeObjectAsESEntity() => (global::ESEntity*) m_pNativeObject;
  }
}

namespace Autodesk.Revit.Proxy.DB.ExternalService
{
  /// <summary>What the native side asks of any external server.</summary>
  internal interface IExternalServerBase : ProxyInterfaceBase
  {
    Guid GetServerId();
    string GetName();
  }

  internal interface IExternalDataBase : ProxyInterfaceBase
  {
  }

  internal interface IGenericRepoHelperServerBase : IExternalServerBase
  {
  }

  internal class ExternalServiceIdProxy : Autodesk.Revit.Proxy.DB.HostObjectProxy<Autodesk.Revit.DB.ExternalService.ExternalServiceId>
  {
    internal ExternalServiceIdProxy(Autodesk.Revit.DB.ExternalService.ExternalServiceId id) : base(id)
    {
    }
  }

  internal class GenericRepoHelperServiceProxy : Autodesk.Revit.Proxy.DB.APIObjectProxy
  {
  }

  /// <summary>A server implemented on the native side; the stand-in host has none of its own.</summary>
  internal class IExternalServerNativeWrapper : IExternalServerBase, IDisposable
  {
    public virtual Guid GetServerId() => Guid.Empty;
    public virtual string GetName() => "";

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}

namespace Autodesk.Revit.Proxy.UI
{
  /// <summary>What the native side asks of an external data manager server.</summary>
  internal interface IExternalDataManagerServerBase : Autodesk.Revit.Proxy.DB.ExternalService.IExternalServerBase
  {
    string GetTitle();
    IList<ExternalDataManagerCommandProxy> GetCommands();
    IDictionary<string, string> GetColumnsNames();
    IList<string> GetDisplayColumns();
    IList<Autodesk.Revit.Proxy.DB.ExtensibleStorage.EntityProxy> GetData(Autodesk.Revit.Proxy.DB.DocumentProxy document);
    void OnCommand(Autodesk.Revit.Proxy.DB.DocumentProxy document, string commandName, IList<Autodesk.Revit.Proxy.DB.ExtensibleStorage.EntityProxy> rows);
  }
}

namespace Autodesk.Revit.Proxy.Exceptions
{
  /// <summary>Where a native error was raised: file, line and function.</summary>
  internal class FunctionIdProxy
  {
    internal FunctionIdProxy(string file, int line, string function)
    {
      File = file;
      Line = line;
      Function = function;
    }

    internal string File { get; }
    internal int Line { get; }
    internal string Function { get; }
  }

  internal class ApplicationExceptionProxy : ApplicationException
  {
    internal ApplicationExceptionProxy(FunctionIdProxy functionId, string message) : base(message)
    {
      FunctionId = functionId;
    }

    internal FunctionIdProxy FunctionId { get; }
  }

  internal class InvalidOperationExceptionProxy : ApplicationExceptionProxy
  {
    internal InvalidOperationExceptionProxy(FunctionIdProxy functionId, string message) : base(functionId, message)
    {
    }
  }

  internal class ArgumentExceptionProxy : ArgumentException
  {
    internal ArgumentExceptionProxy(FunctionIdProxy functionId, string argName, string message) : base(message, argName)
    {
      FunctionId = functionId;
    }

    internal FunctionIdProxy FunctionId { get; }
  }

  internal class ArgumentNullExceptionProxy : ArgumentNullException
  {
    internal ArgumentNullExceptionProxy(FunctionIdProxy functionId, string argName) : this(functionId, argName, argName + " is null.")
    {
    }

    internal ArgumentNullExceptionProxy(FunctionIdProxy functionId, string argName, string message) : base(argName, message)
    {
      FunctionId = functionId;
    }

    internal FunctionIdProxy FunctionId { get; }
  }
}

namespace Autodesk.Revit.DB.ExternalService
{
  /// <summary>Exposes a managed external server to the native side.</summary>
  internal class IExternalServerManagedWrapper : Autodesk.Revit.Proxy.DB.ExternalService.IExternalServerBase
  {
    internal IExternalServer m_managedInstance;

    internal IExternalServerManagedWrapper(IExternalServer managedInstance)
    {
      m_managedInstance = managedInstance;
    }

    public virtual Guid GetServerId() => m_managedInstance.GetServerId();
    public virtual string GetName() => m_managedInstance.GetName();
    internal IExternalServer getManagedIExternalServer() => m_managedInstance;
  }

  /// <summary>Managed face of a server implemented on the native side.</summary>
  internal class IExternalServerProxy : IExternalServer
  {
    readonly Autodesk.Revit.Proxy.DB.ExternalService.IExternalServerNativeWrapper m_proxy;

    internal IExternalServerProxy(object pNativeWrapper)
    {
      m_proxy = pNativeWrapper as Autodesk.Revit.Proxy.DB.ExternalService.IExternalServerNativeWrapper;
    }

    internal Autodesk.Revit.Proxy.DB.ExternalService.IExternalServerNativeWrapper getProxy() => m_proxy;
    internal Autodesk.Revit.Proxy.DB.ExternalService.IExternalServerBase getProxyAsIExternalServerBase() => m_proxy;
    public Guid GetServerId() => m_proxy.GetServerId();
    public ExternalServiceId GetServiceId() => null;
    public string GetName() => m_proxy.GetName();
    public string GetVendorId() => "";
    public string GetDescription() => "";
  }

  /// <summary>Managed face of external data implemented on the native side.</summary>
  internal class IExternalDataProxy : IExternalData
  {
    readonly Autodesk.Revit.Proxy.DB.ExternalService.IExternalDataBase m_proxy;

    internal IExternalDataProxy(Autodesk.Revit.Proxy.DB.ExternalService.IExternalDataBase proxy)
    {
      m_proxy = proxy;
    }

    internal Autodesk.Revit.Proxy.DB.ExternalService.IExternalDataBase getProxyAsIExternalDataBase() => m_proxy;
  }
}

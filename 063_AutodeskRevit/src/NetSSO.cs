/*
 * Connects a native single sign-on layer with managed code in both directions. RequestParam,
 * AdWebServicesBase and the callback Proxy classes each hold a native object in m_proxy and
 * dispose it only when Dispose runs with disposing set to true. The ManagedWrapper classes work
 * the other way: they derive from a proxy base type and pass each interface call on to a managed
 * implementation, converting parameter lists and casting enums by their numeric value. Each
 * InterfaceWrapperCreator adds itself to MapOfManagedWrapperCreators, keyed by its interface type,
 * when its static create() runs. The remaining types report module load failures, run cleanup
 * handlers when the domain unloads or the process exits, and give native C++ types a fixed-size
 * managed shape.
 */
using System;
using System.Collections.Generic;
namespace Autodesk.Revit
{
  public partial class RequestParam : IDisposable
  {
    /// <summary>
    /// The native object this wrapper owns and forwards to. It is null whenever the internal
    /// constructor gets an object that is not a RequestParamProxy, because the assignment uses as
    /// rather than a cast.
    /// </summary>
    internal Autodesk.Revit.Proxy.RequestParamProxy m_proxy;

    /// <summary>
    /// Wraps an existing proxy object. Any other object type leaves m_proxy null without an
    /// exception being thrown, and a later read of IsValidObject then throws
    /// NullReferenceException.
    /// </summary>
    internal RequestParam(Object proxy) : 
      base()
    {
      m_proxy = proxy as Autodesk.Revit.Proxy.RequestParamProxy;
    }

    /// <summary>
    /// The public constructor takes its proxy from Module1.dl, called with the name and value
    /// strings. m_proxy holds whatever that call returns.
    /// </summary>
    public RequestParam(String strName, String strValue) : 
      base()
    {
      m_proxy = Module1.dl(strName, strValue);
    }

    /// <summary>
    /// Both branches pass the same flag on to ReleaseUnmanagedResources. With true, m_proxy is
    /// disposed; with false, nothing changes. The U1 attribute makes the bool cross an interop
    /// boundary as a single byte.
    /// </summary>
    [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
      if (disposing == true)
      {
        ReleaseUnmanagedResources(true);
      }
      else
      {
        ReleaseUnmanagedResources(false);
      }
    }

    /// <summary>
    /// Disposes m_proxy first, then calls SuppressFinalize so that the garbage collector does not
    /// also queue this object for finalization.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Has the same release effect as Dispose(), except that finalization is not suppressed.
    /// </summary>
    void m_dispose()
    {
      this.ReleaseUnmanagedResources(true);
    }

    /// <summary>
    /// Passes false, and on that path ReleaseUnmanagedResources leaves m_proxy alone.
    /// </summary>
    void ReleaseUnmanagedResourcesThunk()
    {
      this.ReleaseUnmanagedResources(false);
    }

    /// <summary>
    /// Only the disposing path touches m_proxy. The null check covers proxies that the as-cast in
    /// the internal constructor rejected. m_proxy is not cleared afterwards, so the field still
    /// points at the disposed object.
    /// </summary>
    protected virtual void ReleaseUnmanagedResources([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        if (m_proxy != null)
        {
          ((IDisposable) m_proxy).Dispose();
        }
      }
    }

    /// <summary>
    /// Reads the flag from the proxy and requires m_proxy to be non-null. The getter returns the
    /// bool as a single byte.
    /// </summary>
    public bool IsValidObject
    {
      [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        return m_proxy.IsValidObject;
      }
    }

    /// <summary>
    /// This accessor and getProxyAsRequestParamProxy return the same field. Neither one checks for
    /// null or for disposal.
    /// </summary>
    internal Autodesk.Revit.Proxy.RequestParamProxy getProxy()
    {
      return m_proxy;
    }

    internal Autodesk.Revit.Proxy.RequestParamProxy getProxyAsRequestParamProxy()
    {
      return m_proxy;
    }
  }
}

namespace Autodesk.Revit.SSONET
{
  internal partial class IAdWebServicesObserverProxy : IAdWebServicesObserver, IDisposable
  {
    /// <summary>
    /// The native wrapper for an observer, owned by this object and disposed together with it.
    /// </summary>
    Autodesk.Revit.Proxy.SSONET.IAdWebServicesObserverNativeWrapper m_proxy;

    /// <summary>
    /// Follows the same as-cast rule as RequestParam: an object of the wrong type gives a null
    /// m_proxy. Dispose allows for that, because ReleaseUnmanagedResources checks for null.
    /// </summary>
    internal IAdWebServicesObserverProxy(object pNativeWrapper) : 
      base()
    {
      m_proxy = pNativeWrapper as Autodesk.Revit.Proxy.SSONET.IAdWebServicesObserverNativeWrapper;
    }

    [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
      if (disposing == true)
      {
        ReleaseUnmanagedResources(true);
      }
      else
      {
        ReleaseUnmanagedResources(false);
      }
    }

    /// <summary>
    /// Disposes the native wrapper, then suppresses finalization, in that order.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }

    void m_dispose()
    {
      this.ReleaseUnmanagedResources(true);
    }

    void ReleaseUnmanagedResourcesThunk()
    {
      this.ReleaseUnmanagedResources(false);
    }

    protected virtual void ReleaseUnmanagedResources([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        if (m_proxy != null)
        {
          ((IDisposable) m_proxy).Dispose();
        }
      }
    }

    internal Autodesk.Revit.Proxy.SSONET.IAdWebServicesObserverNativeWrapper getProxy()
    {
      return m_proxy;
    }

    /// <summary>
    /// Returns the same field as getProxy. The Base in the name involves no conversion or separate
    /// object.
    /// </summary>
    internal Autodesk.Revit.Proxy.SSONET.IAdWebServicesObserverNativeWrapper getProxyAsIAdWebServicesObserverBase()
    {
      return m_proxy;
    }
  }
}

namespace Autodesk.Revit.SSONET
{
  /// <summary>
  /// Adapts a managed IAdWebServicesObserver to the proxy base type. Each notification method is a
  /// one-line forward, so any exception thrown by the managed implementation passes straight out to
  /// the caller.
  /// </summary>
  internal class IAdWebServicesObserverManagedWrapper : Autodesk.Revit.Proxy.SSONET.IAdWebServicesObserverBase
  {
    /// <summary>
    /// Set once, in the constructor. When the creator builds the wrapper, this is never null,
    /// because createManagedWrapper checks the cast first.
    /// </summary>
    protected IAdWebServicesObserver m_managedInstance;

    internal IAdWebServicesObserverManagedWrapper(IAdWebServicesObserver managedInstance) : 
      base()
    {
      m_managedInstance = managedInstance;
    }

    public virtual System.Guid GetId()
    {
      return m_managedInstance.GetId();
    }

    public virtual void LoggedIn()
    {
      m_managedInstance.LoggedIn();
    }

    public virtual void LoggedOut()
    {
      m_managedInstance.LoggedOut();
    }

    public virtual void AccountCreated()
    {
      m_managedInstance.AccountCreated();
    }

    public virtual void TokenRefreshed()
    {
      m_managedInstance.TokenRefreshed();
    }

    public virtual void ServerChanged()
    {
      m_managedInstance.ServerChanged();
    }

    /// <summary>
    /// The only observer method that returns a result. The bool crosses back as one byte, with true
    /// sent as 1 and false as 0.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    public virtual bool AboutToLogout()
    {
      return m_managedInstance.AboutToLogout();
    }

    public virtual void LoggingOut()
    {
      m_managedInstance.LoggingOut();
    }

    /// <summary>
    /// Returns the wrapped instance, so a caller can get the original managed object back from its
    /// wrapper.
    /// </summary>
    internal IAdWebServicesObserver getManagedIAdWebServicesObserver()
    {
      return m_managedInstance;
    }
  }
}

namespace Autodesk.Revit.SSONET
{
  /// <summary>
  /// Factory that wraps IAdWebServicesObserver implementations for the wrapper map.
  /// </summary>
  internal class IAdWebServicesObserverInterfaceWrapperCreator : InterfaceManagedWrapperCreator
  {
    /// <summary>
    /// A static reference that keeps the registered creator reachable. Each call to create()
    /// replaces it.
    /// </summary>
    static IAdWebServicesObserverInterfaceWrapperCreator s_managedWrapperCreator;

    /// <summary>
    /// Each call builds a new creator, and that creator's constructor adds it to
    /// MapOfManagedWrapperCreators. create() therefore has to run before the map can hold a creator
    /// for this interface.
    /// </summary>
    public static void create()
    {
      s_managedWrapperCreator = new IAdWebServicesObserverInterfaceWrapperCreator();
    }

    /// <summary>
    /// Private, so instances come only from create(). Registration happens here, keyed by
    /// typeof(IAdWebServicesObserver).
    /// </summary>
    IAdWebServicesObserverInterfaceWrapperCreator() : 
      base()
    {
      MapOfManagedWrapperCreators.add(typeof(IAdWebServicesObserver), this);
    }

    /// <summary>
    /// Returns a new wrapper for an object that implements the interface, and null otherwise,
    /// including for a null argument, because as yields null in both cases. Example: passing a
    /// string returns null, while passing an observer returns a wrapper around that same observer.
    /// </summary>
    public virtual ProxyInterfaceBase createManagedWrapper(Object interfaceObject)
    {
      var instance = interfaceObject as IAdWebServicesObserver;
      if (instance != null)
      {
        return new IAdWebServicesObserverManagedWrapper(instance);
      }
      return null;
    }
  }
}

namespace Autodesk.Revit.SSONET
{
  internal partial class IAdWebServicesSignRequestCallbackProxy : IAdWebServicesSignRequestCallback, IDisposable
  {
    /// <summary>
    /// The native callback wrapper, owned and disposed by this object.
    /// </summary>
    Autodesk.Revit.Proxy.SSONET.IAdWebServicesSignRequestCallbackNativeWrapper m_proxy;

    /// <summary>
    /// An object of any other type leaves m_proxy null instead of throwing.
    /// </summary>
    internal IAdWebServicesSignRequestCallbackProxy(object pNativeWrapper) : 
      base()
    {
      m_proxy = pNativeWrapper as Autodesk.Revit.Proxy.SSONET.IAdWebServicesSignRequestCallbackNativeWrapper;
    }

    [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
      if (disposing == true)
      {
        ReleaseUnmanagedResources(true);
      }
      else
      {
        ReleaseUnmanagedResources(false);
      }
    }

    /// <summary>
    /// Releases the wrapper, then suppresses finalization.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }

    void m_dispose()
    {
      this.ReleaseUnmanagedResources(true);
    }

    void ReleaseUnmanagedResourcesThunk()
    {
      this.ReleaseUnmanagedResources(false);
    }

    protected virtual void ReleaseUnmanagedResources([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        if (m_proxy != null)
        {
          ((IDisposable) m_proxy).Dispose();
        }
      }
    }

    internal Autodesk.Revit.Proxy.SSONET.IAdWebServicesSignRequestCallbackNativeWrapper getProxy()
    {
      return m_proxy;
    }

    /// <summary>
    /// Returns the same field as getProxy, with nothing converted.
    /// </summary>
    internal Autodesk.Revit.Proxy.SSONET.IAdWebServicesSignRequestCallbackNativeWrapper getProxyAsIAdWebServicesSignRequestCallbackBase()
    {
      return m_proxy;
    }
  }
}

namespace Autodesk.Revit.SSONET
{
  /// <summary>
  /// Lets the native side call a managed signing callback. Its only call converts the arguments
  /// before forwarding them.
  /// </summary>
  internal class IAdWebServicesSignRequestCallbackManagedWrapper : Autodesk.Revit.Proxy.SSONET.IAdWebServicesSignRequestCallbackBase
  {
    protected IAdWebServicesSignRequestCallback m_managedInstance;

    internal IAdWebServicesSignRequestCallbackManagedWrapper(IAdWebServicesSignRequestCallback managedInstance) : 
      base()
    {
      m_managedInstance = managedInstance;
    }

    /// <summary>
    /// The proxy parameter list goes through Module1.dq into params_proxy, and both enums are cast
    /// by their underlying number. Example: an HttpMethodProxy with value 1 arrives as
    /// HttpMethod.Post, and a ParsingModeProxy with value 2 arrives as ParseForHeaderArguments. The
    /// string from the managed callback is returned unchanged.
    /// </summary>
    public virtual String SignRequest(String url, IList<Proxy.RequestParamProxy> @params, Proxy.HttpMethodProxy method, Proxy.ParsingModeProxy mode, String consumerKey, String consumerSecret)
    {
      // Has to be assigned before it can be passed by ref. If Module1.dq leaves it unchanged, the
      // callback receives null for the list.
      IList<Autodesk.Revit.RequestParam> params_proxy = null;
      Module1.dq(@params, ref params_proxy, new _api_publictype_tag_ilist());
      return m_managedInstance.SignRequest(url, params_proxy, (Autodesk.Revit.HttpMethod) method, (Autodesk.Revit.ParsingMode) mode, consumerKey, consumerSecret);
    }

    internal IAdWebServicesSignRequestCallback getManagedIAdWebServicesSignRequestCallback()
    {
      return m_managedInstance;
    }
  }
}

namespace Autodesk.Revit.SSONET
{
  internal class IAdWebServicesSignRequestCallbackInterfaceWrapperCreator : InterfaceManagedWrapperCreator
  {
    /// <summary>
    /// Keeps the registered creator reachable from a static field.
    /// </summary>
    static IAdWebServicesSignRequestCallbackInterfaceWrapperCreator s_managedWrapperCreator;

    /// <summary>
    /// Must run before the map can hold a signing-callback creator. Each call registers another
    /// instance.
    /// </summary>
    public static void create()
    {
      s_managedWrapperCreator = new IAdWebServicesSignRequestCallbackInterfaceWrapperCreator();
    }

    IAdWebServicesSignRequestCallbackInterfaceWrapperCreator() : 
      base()
    {
      MapOfManagedWrapperCreators.add(typeof(IAdWebServicesSignRequestCallback), this);
    }

    /// <summary>
    /// Returns null for a null argument or for an object that does not implement
    /// IAdWebServicesSignRequestCallback. Otherwise it wraps that object.
    /// </summary>
    public virtual ProxyInterfaceBase createManagedWrapper(Object interfaceObject)
    {
      var instance = interfaceObject as IAdWebServicesSignRequestCallback;
      if (instance != null)
      {
        return new IAdWebServicesSignRequestCallbackManagedWrapper(instance);
      }
      return null;
    }
  }
}

namespace Autodesk.Revit.SSONET
{
  internal partial class IAdWebServicesAccessTokenCallbackProxy : IAdWebServicesAccessTokenCallback, IDisposable
  {
    /// <summary>
    /// The native token-callback wrapper, disposed only on the disposing path.
    /// </summary>
    Autodesk.Revit.Proxy.SSONET.IAdWebServicesAccessTokenCallbackNativeWrapper m_proxy;

    /// <summary>
    /// A non-matching object type gives a null m_proxy.
    /// </summary>
    internal IAdWebServicesAccessTokenCallbackProxy(object pNativeWrapper) : 
      base()
    {
      m_proxy = pNativeWrapper as Autodesk.Revit.Proxy.SSONET.IAdWebServicesAccessTokenCallbackNativeWrapper;
    }

    [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
      if (disposing == true)
      {
        ReleaseUnmanagedResources(true);
      }
      else
      {
        ReleaseUnmanagedResources(false);
      }
    }

    /// <summary>
    /// Disposes the native wrapper, then suppresses finalization.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }

    void m_dispose()
    {
      this.ReleaseUnmanagedResources(true);
    }

    void ReleaseUnmanagedResourcesThunk()
    {
      this.ReleaseUnmanagedResources(false);
    }

    protected virtual void ReleaseUnmanagedResources([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        if (m_proxy != null)
        {
          ((IDisposable) m_proxy).Dispose();
        }
      }
    }

    internal Autodesk.Revit.Proxy.SSONET.IAdWebServicesAccessTokenCallbackNativeWrapper getProxy()
    {
      return m_proxy;
    }

    /// <summary>
    /// The same field as getProxy.
    /// </summary>
    internal Autodesk.Revit.Proxy.SSONET.IAdWebServicesAccessTokenCallbackNativeWrapper getProxyAsIAdWebServicesAccessTokenCallbackBase()
    {
      return m_proxy;
    }
  }
}

namespace Autodesk.Revit.SSONET
{
  /// <summary>
  /// Lets native code query and refresh a token through a managed callback. It keeps no copy of any
  /// result, so every call reaches the managed implementation.
  /// </summary>
  internal class IAdWebServicesAccessTokenCallbackManagedWrapper : Autodesk.Revit.Proxy.SSONET.IAdWebServicesAccessTokenCallbackBase
  {
    protected IAdWebServicesAccessTokenCallback m_managedInstance;

    internal IAdWebServicesAccessTokenCallbackManagedWrapper(IAdWebServicesAccessTokenCallback managedInstance) : 
      base()
    {
      m_managedInstance = managedInstance;
    }

    /// <summary>
    /// Stores the managed result in oReturn and returns it unchanged. The other three methods
    /// follow the same pattern.
    /// </summary>
    public virtual String GetOAuth2AccessToken()
    {
      var oReturn = m_managedInstance.GetOAuth2AccessToken();
      return oReturn;
    }

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    public virtual bool IsOAuth2TokenExpired()
    {
      var oReturn = m_managedInstance.IsOAuth2TokenExpired();
      return oReturn;
    }

    /// <summary>
    /// Returns the int exactly as the managed callback produced it. No unit or time conversion is
    /// applied here.
    /// </summary>
    public virtual int GetOAuth2TokenExpiryDate()
    {
      var oReturn = m_managedInstance.GetOAuth2TokenExpiryDate();
      return oReturn;
    }

    /// <summary>
    /// Both waitToFinish and the result cross as single bytes. The flag is passed through
    /// unchanged.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    public virtual bool RefreshOAuth2Token([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool waitToFinish)
    {
      var oReturn = m_managedInstance.RefreshOAuth2Token(waitToFinish);
      return oReturn;
    }

    internal IAdWebServicesAccessTokenCallback getManagedIAdWebServicesAccessTokenCallback()
    {
      return m_managedInstance;
    }
  }
}

namespace Autodesk.Revit.SSONET
{
  internal class IAdWebServicesAccessTokenCallbackInterfaceWrapperCreator : InterfaceManagedWrapperCreator
  {
    /// <summary>
    /// Keeps the token-callback creator alive after create() returns.
    /// </summary>
    static IAdWebServicesAccessTokenCallbackInterfaceWrapperCreator s_managedWrapperCreator;

    /// <summary>
    /// Each call builds and registers a new creator.
    /// </summary>
    public static void create()
    {
      s_managedWrapperCreator = new IAdWebServicesAccessTokenCallbackInterfaceWrapperCreator();
    }

    IAdWebServicesAccessTokenCallbackInterfaceWrapperCreator() : 
      base()
    {
      MapOfManagedWrapperCreators.add(typeof(IAdWebServicesAccessTokenCallback), this);
    }

    /// <summary>
    /// Wraps an object that implements IAdWebServicesAccessTokenCallback, and returns null for
    /// anything else, including null.
    /// </summary>
    public virtual ProxyInterfaceBase createManagedWrapper(Object interfaceObject)
    {
      var instance = interfaceObject as IAdWebServicesAccessTokenCallback;
      if (instance != null)
      {
        return new IAdWebServicesAccessTokenCallbackManagedWrapper(instance);
      }
      return null;
    }
  }
}

namespace Autodesk.Revit
{
  public partial class AdWebServicesBase : IDisposable
  {
    /// <summary>
    /// Owns the AdWebServicesBaseProxy and disposes it from Dispose(), following the same rules as
    /// RequestParam.
    /// </summary>
    internal Autodesk.Revit.Proxy.AdWebServicesBaseProxy m_proxy;

    /// <summary>
    /// An object that is not an AdWebServicesBaseProxy leaves this null.
    /// </summary>
    internal AdWebServicesBase(Object proxy) : 
      base()
    {
      m_proxy = proxy as Autodesk.Revit.Proxy.AdWebServicesBaseProxy;
    }

    [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
      if (disposing == true)
      {
        ReleaseUnmanagedResources(true);
      }
      else
      {
        ReleaseUnmanagedResources(false);
      }
    }

    /// <summary>
    /// Disposes the proxy first, then suppresses finalization.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }

    void m_dispose()
    {
      this.ReleaseUnmanagedResources(true);
    }

    void ReleaseUnmanagedResourcesThunk()
    {
      this.ReleaseUnmanagedResources(false);
    }

    /// <summary>
    /// Touches the proxy only when disposing is true, and only if it is non-null.
    /// </summary>
    protected virtual void ReleaseUnmanagedResources([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        if (m_proxy != null)
        {
          ((IDisposable) m_proxy).Dispose();
        }
      }
    }

    /// <summary>
    /// Throws NullReferenceException when the internal constructor received an object of a
    /// non-matching type.
    /// </summary>
    public bool IsValidObject
    {
      [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        return m_proxy.IsValidObject;
      }
    }

    /// <summary>
    /// Both accessors return this same field, without any check.
    /// </summary>
    internal Autodesk.Revit.Proxy.AdWebServicesBaseProxy getProxy()
    {
      return m_proxy;
    }

    internal Autodesk.Revit.Proxy.AdWebServicesBaseProxy getProxyAsAdWebServicesBaseProxy()
    {
      return m_proxy;
    }
  }
}

namespace Autodesk.Revit
{
  /// <summary>
  /// Entitled is 0, so default(ServiceEntitlement) and an unset field both read as Entitled. The
  /// values run from 0 to 7 with no gaps.
  /// </summary>
  public enum ServiceEntitlement : int
  {
    Entitled = 0,
    NotEntitled = 1,
    ConnectionFailure = 2,
    TokenExpired = 3,
    OtherFailure = 4,
    kNotValid = 5,
    kAvailable = 6,
    kNotEntitled = 7,
  }
}

namespace Autodesk.Revit
{
  /// <summary>
  /// The numbers must stay aligned with HttpMethodProxy, because SignRequest converts by casting
  /// the underlying int. A number with no member here, such as 7, still casts without error and
  /// gives an unnamed HttpMethod value.
  /// </summary>
  public enum HttpMethod : int
  {
    Get = 0,
    Post = 1,
    Head = 2,
    Put = 3,
    Remove = 4,
  }
}

namespace Autodesk.Revit
{
  /// <summary>
  /// Converted from ParsingModeProxy by a numeric cast, like HttpMethod. Reordering or renumbering
  /// the members would change which mode the callback receives.
  /// </summary>
  public enum ParsingMode : int
  {
    ParseForRequestContent = 0,
    ParseForInlineQuery = 1,
    ParseForHeaderArguments = 2,
    ParseForSignatureBaseString = 3,
    Mail = 4,
  }
}

namespace Autodesk.Revit
{
  /// <summary>
  /// Commercial is 0, so it is the default value of this enum.
  /// </summary>
  public enum AdWebServicesEnvironment : int
  {
    Commercial = 0,
    Federal_US = 1,
    Staging = 2,
  }
}

namespace Autodesk.Revit.SSONET
{
  /// <summary>
  /// Implemented in managed code and reached from native code through
  /// IAdWebServicesAccessTokenCallbackManagedWrapper. Both bool members marshal as one byte.
  /// </summary>
  internal interface IAdWebServicesAccessTokenCallback
  {
    String GetOAuth2AccessToken();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    bool IsOAuth2TokenExpired();

    int GetOAuth2TokenExpiryDate();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    bool RefreshOAuth2Token([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool waitToFinish);
  }
}

namespace Autodesk.Revit.SSONET
{
  /// <summary>
  /// Observer contract. The managed wrapper forwards each notification unchanged, and AboutToLogout
  /// hands a bool back to the native caller.
  /// </summary>
  public interface IAdWebServicesObserver
  {
    System.Guid GetId();

    void LoggedIn();

    void LoggedOut();

    void AccountCreated();

    void TokenRefreshed();

    void ServerChanged();

    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    bool AboutToLogout();

    void LoggingOut();
  }
}

namespace Autodesk.Revit.SSONET
{
  /// <summary>
  /// Implementations receive the list already converted to RequestParam objects and the enums
  /// already cast. The returned string goes back unchanged.
  /// </summary>
  internal interface IAdWebServicesSignRequestCallback
  {
    String SignRequest(String url, IList<Autodesk.Revit.RequestParam> @params, Autodesk.Revit.HttpMethod method, Autodesk.Revit.ParsingMode mode, String consumerKey, String consumerSecret);
  }
}

namespace CrtImplementationDetails
{
  /// <summary>
  /// Serializable exception type. Deserialization uses the protected SerializationInfo constructor.
  /// </summary>
  [global::System.Serializable]
  internal class ModuleLoadException : Exception
  {
    /// <summary>
    /// Public constant message text describing a second failure during module load handling.
    /// </summary>
    public const String Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

    protected ModuleLoadException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
      base(info, context)
    {
    }

    public ModuleLoadException(String message, Exception innerException) : 
      base(message, innerException)
    {
    }

    public ModuleLoadException(String message) : 
      base(message)
    {
    }
  }
}

namespace CrtImplementationDetails
{
  /// <summary>
  /// Adds a third exception on top of Message and InnerException, and includes it in both
  /// serialization and ToString.
  /// </summary>
  [global::System.Serializable]
  internal class ModuleLoadExceptionHandlerException : ModuleLoadException
  {
    Exception nestedException;

    /// <summary>
    /// The placeholders are {0} exception type, {1} message, {2} inner exception text and {3}
    /// nested exception text. Each block is wrapped in start and end marker lines.
    /// </summary>
    private const String formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

    /// <summary>
    /// Reads the value that GetObjectData stores under the "NestedException" key. The two key
    /// strings must match, or GetValue throws during deserialization.
    /// </summary>
    protected ModuleLoadExceptionHandlerException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
      base(info, context)
    {
      NestedException = (Exception) info.GetValue("NestedException", typeof(Exception));
    }

    public ModuleLoadExceptionHandlerException(String message, Exception innerException, Exception nestedException) : 
      base(message, innerException)
    {
      NestedException = nestedException;
    }

    public Exception NestedException
    {
      get
      {
        return nestedException;
      }
      set
      {
        nestedException = value;
      }
    }

    /// <summary>
    /// A null inner or nested exception becomes an empty string, so both marker pairs always
    /// appear. Example: type T, message "load failed" and no inner or nested exception give a blank
    /// line, then "T: load failed", then each start marker directly followed by its end marker with
    /// an empty line between them.
    /// </summary>
    public override String ToString()
    {
      String innerExceptionString;
      if (InnerException != null)
      {
        innerExceptionString = InnerException.ToString();
      }
      else
      {
        innerExceptionString = String.Empty;
      }

      String nestedExceptionString;
      if (NestedException != null)
      {
        nestedExceptionString = NestedException.ToString();
      }
      else
      {
        nestedExceptionString = String.Empty;
      }

      var @params = new object[4];
      @params[0] = GetType();
      // A null Message is replaced by an empty string, so the {1} slot never holds null.
      @params[1] = (Message != null ? Message : String.Empty);
      @params[2] = (innerExceptionString != null ? innerExceptionString : String.Empty);
      @params[3] = (nestedExceptionString != null ? nestedExceptionString : String.Empty);
      return String.Format(formatString, @params);
    }

    /// <summary>
    /// Calls the base first so that the standard exception fields are stored, then adds the nested
    /// exception under the key the serialization constructor reads.
    /// </summary>
    [global::System.Security.SecurityCriticalAttribute()]
    public override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("NestedException", NestedException, typeof(Exception));
    }
  }
}

namespace CrtImplementationDetails
{
  /// <summary>
  /// A stack of cleanup handlers, run when the domain unloads or the process exits. The static
  /// constructor creates the single instance.
  /// </summary>
  internal class ModuleUninitializer : global::System.Collections.Stack
  {
    /// <summary>
    /// Guards the stack in AddHandler and in SingletonDomainUnload, so a handler cannot be pushed
    /// while the handlers are being run.
    /// </summary>
    static object @lock;
    internal static ModuleUninitializer _ModuleUninitializer;

    /// <summary>
    /// Pushes the handler while holding the lock. PrepareConstrainedRegions marks the try block so
    /// that its finally runs reliably. Monitor.Enter with lockTaken means the finally releases the
    /// lock only if it was actually acquired. PrepareDelegate prepares the handler in advance for
    /// running inside a constrained region.
    /// </summary>
    [global::System.Security.SecuritySafeCriticalAttribute()]
    internal void AddHandler(EventHandler handler)
    {
      bool lockTaken = false;
      global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
      try
      {
        global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        global::System.Threading.Monitor.Enter(@lock, ref lockTaken);
        global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);
        Push(handler);
      }
      finally
      {
        if (lockTaken)
        {
          global::System.Threading.Monitor.Exit(@lock);
        }
      }
    }

    /// <summary>
    /// Subscribes one delegate to both DomainUnload and ProcessExit, so whichever event fires runs
    /// the stacked handlers.
    /// </summary>
    [global::System.Security.SecuritySafeCriticalAttribute()]
    private ModuleUninitializer() : 
      base()
    {
      var handler = new EventHandler(SingletonDomainUnload);
      global::System.AppDomain.CurrentDomain.DomainUnload += handler;
      global::System.AppDomain.CurrentDomain.ProcessExit += handler;
    }

    /// <summary>
    /// Enumerating a Stack yields the newest item first, so handlers run in reverse order of
    /// registration: if A is added and then B, B runs before A. Handlers are not popped. An
    /// exception from a handler leaves the loop, and the finally still releases the lock.
    /// </summary>
    [global::System.Security.SecurityCriticalAttribute()]
    [global::System.Runtime.ConstrainedExecution.PrePrepareMethodAttribute()]
    void SingletonDomainUnload(object source, EventArgs arguments)
    {
      bool lockTaken = false;
      global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
      try
      {
        global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        global::System.Threading.Monitor.Enter(@lock, ref lockTaken);
        foreach (EventHandler handler in this)
        {
          handler(source, arguments);
        }
      }
      finally
      {
        if (lockTaken)
        {
          global::System.Threading.Monitor.Exit(@lock);
        }
      }
    }

    [global::System.Security.SecurityCriticalAttribute()]
    static ModuleUninitializer()
    {
      {
        @lock = new object();
        _ModuleUninitializer = new ModuleUninitializer();
      }
    }
  }
}

namespace std
{
  /// <summary>
  /// A 24-byte value type marked as a native C++ class. The Size argument sets its footprint, while
  /// the single long field covers only the first 8 bytes.
  /// </summary>
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
  [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
  internal struct bad_alloc
  {
    long storage;
  }
}

namespace std
{
  /// <summary>
  /// 24 bytes in total, of which the long field covers 8.
  /// </summary>
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
  [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
  internal struct bad_array_new_length
  {
    long storage;
  }
}

namespace std
{
  /// <summary>
  /// 24 bytes with a single 8-byte field. Managed code sees only the size, not the layout.
  /// </summary>
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
  [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
  internal struct exception
  {
    long storage;
  }
}

/// <summary>
/// UnsafeValueTypeAttribute marks the type as holding an unmanaged buffer that could overrun, so
/// the runtime adds overrun checks where instances live on the stack. The size is 36 bytes.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 36)]
[global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct AnonymousNativeType1
{
  long storage;
}
/// <summary>
/// Size 47 sets the footprint. The 8-byte long covers only the start of it.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 47)]
[global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct AnonymousNativeType2
{
  long storage;
}
/// <summary>
/// 28 bytes, of which the 4-byte int field covers the start.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 28)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct AnonymousNativeType3
{
  int storage;
}
/// <summary>
/// 20 bytes with a leading 4-byte int.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 20)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct AnonymousNativeType4
{
  int storage;
}
/// <summary>
/// 28 bytes with a leading 4-byte int.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 28)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct AnonymousNativeType5
{
  int storage;
}
/// <summary>
/// 12 bytes with a leading 4-byte int.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 12)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct AnonymousNativeType6
{
  int storage;
}
/// <summary>
/// 40 bytes described only by its size and a leading long.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct AFX_EXTENSION_MODULE
{
  long storage;
}
/// <summary>
/// 64 bytes with an 8-byte leading field.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 64)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct EHExceptionRecord
{
  long storage;
}
/// <summary>
/// 4 bytes, exactly the size of the int field.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct HINSTANCE__
{
  int storage;
}
/// <summary>
/// 8 bytes, matching the long field exactly.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct ICLRRuntimeHost
{
  long storage;
}
/// <summary>
/// 8 bytes, the same size as the long field.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct ICorRuntimeHost
{
  long storage;
}
/// <summary>
/// 8 bytes, filled by the long field.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct IUnknown
{
  long storage;
}
/// <summary>
/// 16 bytes, twice the size of its long field.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct _EXCEPTION_POINTERS
{
  long storage;
}
/// <summary>
/// 16 bytes with overrun checking enabled through UnsafeValueTypeAttribute.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct _GUID
{
  int storage;
}
/// <summary>
/// 64 bytes. Only the first 2 bytes belong to the short field.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 64)]
[global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct _IMAGE_DOS_HEADER
{
  short storage;
}
/// <summary>
/// 40 bytes marked with UnsafeValueTypeAttribute, with a leading int.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
[global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct _IMAGE_TLS_DIRECTORY64
{
  int storage;
}
/// <summary>
/// 40 bytes with a leading long.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct _RTL_CRITICAL_SECTION
{
  long storage;
}
/// <summary>
/// 16 bytes. The two attributes appear in a different order from _GUID, which has no effect on the
/// type.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
[global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
internal struct __s_GUID
{
  int storage;
}
/// <summary>
/// 16 bytes made up of a long and 8 further bytes.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct __std_exception_data
{
  long storage;
}
/// <summary>
/// 36 bytes with overrun checking and an int field.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 36)]
[global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct _s__CatchableType
{
  int storage;
}
/// <summary>
/// 36 bytes, with the same attributes as _s__CatchableType.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 36)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
[global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
internal struct _s__RTTIBaseClassDescriptor
{
  int storage;
}
/// <summary>
/// 20 bytes with a leading int.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 20)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct _s__RTTIClassHierarchyDescriptor
{
  int storage;
}
/// <summary>
/// 36 bytes with a leading int.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 36)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct _s__RTTICompleteObjectLocator2
{
  int storage;
}
/// <summary>
/// 28 bytes with a leading int.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 28)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct _s__ThrowInfo
{
  int storage;
}
/// <summary>
/// 8 bytes, matching the long field.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct AnonymousNativeType7
{
  long storage;
}
namespace CrtImplementationDetails
{
  /// <summary>
  /// 8 bytes with a long field, nested in CrtImplementationDetails alongside ModuleUninitializer.
  /// </summary>
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
  [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
  internal struct LanguageSupport
  {
    long storage;
  }
}
namespace ATL
{
  /// <summary>
  /// A 96-byte value type in the ATL namespace with a leading long.
  /// </summary>
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 96)]
  [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
  internal struct CAtlBaseModule
  {
    long storage;
  }
}
namespace ATL
{
  /// <summary>
  /// 72 bytes with a leading long.
  /// </summary>
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 72)]
  [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
  internal struct CAtlComModule
  {
    long storage;
  }
}
namespace ATL
{
  /// <summary>
  /// 64 bytes with a leading long, the last fixed-size type in the file.
  /// </summary>
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 64)]
  [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
  internal struct _ATL_OBJMAP_ENTRY110
  {
    long storage;
  }
}

// Stands in for the host's native sign-in service and the internal proxy types that part 063
// (NetSSO) calls: the web-services object, request parameters, the HTTP method and parsing mode
// proxies, and the native sides of the observer and callback interfaces.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.Proxy
{
  internal enum HttpMethodProxy : int
  {
    Get = 0,
    Post = 1,
    Head = 2,
    Put = 3,
    Remove = 4,
  }

  internal enum ParsingModeProxy : int
  {
    ParseForRequestContent = 0,
    ParseForInlineQuery = 1,
    ParseForHeaderArguments = 2,
    ParseForSignatureBaseString = 3,
    Mail = 4,
  }

  internal class RequestParamProxy : IDisposable
  {
    bool m_valid = true;

    internal RequestParamProxy(String name, String value)
    {
      Name = name;
      Value = value;
    }

    internal String Name { get; private set; }

    internal String Value { get; private set; }

    internal bool IsValidObject
    {
      get { return m_valid; }
    }

    public void Dispose()
    {
      m_valid = false;
    }
  }

  /// <summary>
  /// One handle on the sign-in service. The service itself is not rebuilt: its state is held here
  /// for the process, signed out until the host signs a local user in with a token.
  /// </summary>
  internal class AdWebServicesBaseProxy : IDisposable
  {
    static readonly object s_lock = new object();
    static readonly List<SSONET.IAdWebServicesObserverBase> s_observers = new List<SSONET.IAdWebServicesObserverBase>();
    static String s_userName;
    static String s_token;
    static AdWebServicesEnvironment s_environment = AdWebServicesEnvironment.Commercial;

    bool m_valid = true;

    internal bool IsValidObject
    {
      get { return m_valid; }
    }

    public void Dispose()
    {
      m_valid = false;
    }

    internal bool IsLoggedIn()
    {
      lock (s_lock)
      {
        return s_userName != null;
      }
    }

    internal String GetLoginUserName()
    {
      lock (s_lock)
      {
        return s_userName ?? String.Empty;
      }
    }

    internal String GetOAuth2AccessToken()
    {
      lock (s_lock)
      {
        return s_token ?? String.Empty;
      }
    }

    internal AdWebServicesEnvironment Environment
    {
      get { return s_environment; }
    }

    internal void AddObserver(SSONET.IAdWebServicesObserverBase observer)
    {
      lock (s_lock)
      {
        s_observers.Add(observer);
      }
    }

    internal void RemoveObserver(Guid id)
    {
      lock (s_lock)
      {
        s_observers.RemoveAll(o => o.GetId() == id);
      }
    }

    static SSONET.IAdWebServicesObserverBase[] Observers()
    {
      lock (s_lock)
      {
        return s_observers.ToArray();
      }
    }

    /// <summary>
    /// Signs the user in with the token. Observers hear LoggedIn, or TokenRefreshed when a user is
    /// already signed in.
    /// </summary>
    internal static void SignIn(String userName, String token)
    {
      if (String.IsNullOrEmpty(userName))
      {
        throw new ArgumentException("A user name is needed to sign in.", "userName");
      }
      bool wasLoggedIn;
      lock (s_lock)
      {
        wasLoggedIn = s_userName != null;
        s_userName = userName;
        s_token = token;
      }
      foreach (var observer in Observers())
      {
        if (wasLoggedIn)
        {
          observer.TokenRefreshed();
        }
        else
        {
          observer.LoggedIn();
        }
      }
    }

    /// <summary>
    /// Signs the user out unless an observer answers AboutToLogout with false. Observers hear
    /// LoggingOut, then LoggedOut.
    /// </summary>
    internal static bool SignOut()
    {
      lock (s_lock)
      {
        if (s_userName == null)
        {
          return true;
        }
      }
      var observers = Observers();
      foreach (var observer in observers)
      {
        if (!observer.AboutToLogout())
        {
          return false;
        }
      }
      foreach (var observer in observers)
      {
        observer.LoggingOut();
      }
      lock (s_lock)
      {
        s_userName = null;
        s_token = null;
      }
      foreach (var observer in observers)
      {
        observer.LoggedOut();
      }
      return true;
    }
  }
}

namespace Autodesk.Revit.Proxy.SSONET
{
  internal interface IAdWebServicesObserverBase : ProxyInterfaceBase
  {
    Guid GetId();

    void LoggedIn();

    void LoggedOut();

    void AccountCreated();

    void TokenRefreshed();

    void ServerChanged();

    bool AboutToLogout();

    void LoggingOut();
  }

  internal interface IAdWebServicesObserverNativeWrapper : IAdWebServicesObserverBase, IDisposable
  {
  }

  internal interface IAdWebServicesSignRequestCallbackBase : ProxyInterfaceBase
  {
    String SignRequest(String url, IList<RequestParamProxy> @params, HttpMethodProxy method, ParsingModeProxy mode, String consumerKey, String consumerSecret);
  }

  internal interface IAdWebServicesSignRequestCallbackNativeWrapper : IAdWebServicesSignRequestCallbackBase, IDisposable
  {
  }

  internal interface IAdWebServicesAccessTokenCallbackBase : ProxyInterfaceBase
  {
    String GetOAuth2AccessToken();

    bool IsOAuth2TokenExpired();

    int GetOAuth2TokenExpiryDate();

    bool RefreshOAuth2Token(bool waitToFinish);
  }

  internal interface IAdWebServicesAccessTokenCallbackNativeWrapper : IAdWebServicesAccessTokenCallbackBase, IDisposable
  {
  }
}

// Stands in for the native half of part 063's public sign-in classes (AdWebServicesBase,
// RequestParam and the SSONET proxies of native observers and callbacks). The sign-in service is
// not rebuilt: signed out by default; the host program stand-in signs a local user in with
// AdWebServicesBase.SignIn(user, token), and observers hear the login, logout and token events.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit
{
  public partial class AdWebServicesBase
  {
    static AdWebServicesBase()
    {
      Autodesk.Revit.SSONET.IAdWebServicesObserverInterfaceWrapperCreator.create();
      Autodesk.Revit.SSONET.IAdWebServicesSignRequestCallbackInterfaceWrapperCreator.create();
      Autodesk.Revit.SSONET.IAdWebServicesAccessTokenCallbackInterfaceWrapperCreator.create();
    }

    public static AdWebServicesBase GetInstance()
    {
      return new AdWebServicesBase(new Autodesk.Revit.Proxy.AdWebServicesBaseProxy());
    }

    /// <summary>
    /// The entry through which the host program signs a local user in with a token.
    /// </summary>
    public static void SignIn(String userName, String token)
    {
      Autodesk.Revit.Proxy.AdWebServicesBaseProxy.SignIn(userName, token);
    }

    /// <summary>
    /// Signs the user out; false when an observer keeps the user signed in.
    /// </summary>
    public static bool SignOut()
    {
      return Autodesk.Revit.Proxy.AdWebServicesBaseProxy.SignOut();
    }

    public bool IsLoggedIn()
    {
      return m_proxy.IsLoggedIn();
    }

    public bool IsLoginExpired()
    {
      return false;
    }

    public String GetUserId()
    {
      return m_proxy.GetLoginUserName();
    }

    public String GetLoginUserName()
    {
      return m_proxy.GetLoginUserName();
    }

    public String GetOAuth2AccessToken()
    {
      return m_proxy.GetOAuth2AccessToken();
    }

    public bool IsOAuth2TokenExpired()
    {
      return !m_proxy.IsLoggedIn();
    }

    public bool RefreshOAuth2Token(bool waitToFinish)
    {
      return m_proxy.IsLoggedIn();
    }

    public bool IsUsingStagingServer()
    {
      return m_proxy.Environment == AdWebServicesEnvironment.Staging;
    }

    public AdWebServicesEnvironment Environment
    {
      get { return m_proxy.Environment; }
    }

    public void AddObserver(Autodesk.Revit.SSONET.IAdWebServicesObserver observer)
    {
      var wrapper = MapOfManagedWrapperCreators.createManagedWrapper(typeof(Autodesk.Revit.SSONET.IAdWebServicesObserver), observer);
      m_proxy.AddObserver((Autodesk.Revit.Proxy.SSONET.IAdWebServicesObserverBase) wrapper);
    }

    public void RemoveObserver(Guid id)
    {
      m_proxy.RemoveObserver(id);
    }
  }

  public partial class RequestParam
  {
    public String Name
    {
      get { return m_proxy.Name; }
    }

    public String Value
    {
      get { return m_proxy.Value; }
    }
  }
}

namespace Autodesk.Revit.SSONET
{
  internal partial class IAdWebServicesObserverProxy
  {
    public Guid GetId()
    {
      return m_proxy.GetId();
    }

    public void LoggedIn()
    {
      m_proxy.LoggedIn();
    }

    public void LoggedOut()
    {
      m_proxy.LoggedOut();
    }

    public void AccountCreated()
    {
      m_proxy.AccountCreated();
    }

    public void TokenRefreshed()
    {
      m_proxy.TokenRefreshed();
    }

    public void ServerChanged()
    {
      m_proxy.ServerChanged();
    }

    public bool AboutToLogout()
    {
      return m_proxy.AboutToLogout();
    }

    public void LoggingOut()
    {
      m_proxy.LoggingOut();
    }
  }

  internal partial class IAdWebServicesSignRequestCallbackProxy
  {
    public String SignRequest(String url, IList<Autodesk.Revit.RequestParam> @params, Autodesk.Revit.HttpMethod method, Autodesk.Revit.ParsingMode mode, String consumerKey, String consumerSecret)
    {
      var proxies = new List<Autodesk.Revit.Proxy.RequestParamProxy>();
      if (@params != null)
      {
        foreach (var param in @params)
        {
          proxies.Add(param.getProxy());
        }
      }
      return m_proxy.SignRequest(url, proxies, (Autodesk.Revit.Proxy.HttpMethodProxy) method, (Autodesk.Revit.Proxy.ParsingModeProxy) mode, consumerKey, consumerSecret);
    }
  }

  internal partial class IAdWebServicesAccessTokenCallbackProxy
  {
    public String GetOAuth2AccessToken()
    {
      return m_proxy.GetOAuth2AccessToken();
    }

    public bool IsOAuth2TokenExpired()
    {
      return m_proxy.IsOAuth2TokenExpired();
    }

    public int GetOAuth2TokenExpiryDate()
    {
      return m_proxy.GetOAuth2TokenExpiryDate();
    }

    public bool RefreshOAuth2Token(bool waitToFinish)
    {
      return m_proxy.RefreshOAuth2Token(waitToFinish);
    }
  }
}

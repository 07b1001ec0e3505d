// Stands in for the sign-in service's dialog half (AdWebServicesBaseUI), which parts 009, 043, 074,
// 076, 078 and 082 call beside AdWebServicesBase and which no part defines. The stand-in shows no
// sign-in dialog: Login answers whether a user is signed in (the host program signs one in with
// --sign-in USER:TOKEN), so a signed-out user stays signed out.
using System;

namespace Autodesk.Revit
{
  public class AdWebServicesBaseUI
  {
    private AdWebServicesBaseUI() { }

    public static AdWebServicesBaseUI GetInstance()
    {
      return new AdWebServicesBaseUI();
    }

    /// <summary>
    /// Asks the user to sign in; true when a user is signed in afterwards.
    /// </summary>
    public bool Login()
    {
      return AdWebServicesBase.GetInstance().IsLoggedIn();
    }
  }
}

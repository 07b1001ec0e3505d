// Stands in for the sign-in dialog side of the host's web-services sign-in (Autodesk.Revit.AdWebServicesBaseUI).
// Nobody answers a sign-in dialog here: Login reports whether a user is signed in already.
namespace Autodesk.Revit
{
  public partial class AdWebServicesBaseUI
  {
    private static readonly AdWebServicesBaseUI s_instance = new AdWebServicesBaseUI();

    public static AdWebServicesBaseUI GetInstance() => s_instance;

    public bool Login() => AdWebServicesBase.GetInstance().IsLoggedIn();
  }
}

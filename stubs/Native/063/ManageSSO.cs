// Stands in for the host's sign-in helper ManageSSO (namespace Autodesk.Revit), which the link topography
// dialog (part 009) asks whether the user's sign-in is valid and who is signed in. It answers from the
// sign-in service stand-in (AdWebServicesBase): valid when a user is signed in and the sign-in has not
// expired; the user id is empty when no one is signed in.
namespace Autodesk.Revit
{
  public static class ManageSSO
  {
    public static bool isLoginValid()
    {
      AdWebServicesBase service = AdWebServicesBase.GetInstance();
      return service.IsLoggedIn() && !service.IsLoginExpired();
    }

    public static string getLoginUserId()
    {
      AdWebServicesBase service = AdWebServicesBase.GetInstance();
      return service.IsLoggedIn() ? service.GetUserId() : string.Empty;
    }
  }
}

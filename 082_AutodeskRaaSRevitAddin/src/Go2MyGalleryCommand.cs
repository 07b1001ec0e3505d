/*
 * Opens the user's render gallery through RenderServiceEntry, first prompting for login when the
 * session is missing or expired, and reports Failed if login is declined or the session is still
 * not valid.
 */
#region Namespaces
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit;
#endregion

namespace Autodesk.RaaS.RevitAddin
{
    public class Go2MyGalleryCommand
    {
        public Result Execute()
        {
            AdWebServicesBase asb = AdWebServicesBase.GetInstance();
            AdWebServicesBaseUI asbui = AdWebServicesBaseUI.GetInstance();

            if (!asb.IsLoggedIn() || asb.IsLoginExpired())
            {
                if (!asbui.Login())
                {
                    return Result.Failed;
                }
            }
            // Rechecked after the prompt so the gallery is opened only with a session that reports
            // logged in and unexpired.
            if (!asb.IsLoggedIn() || asb.IsLoginExpired())
            {
                return Result.Failed;
            }
            if (RenderServiceEntry.Go2MyGallery())
            {
                return Result.Succeeded;
            }
            return Result.Failed;
        }
    }
}

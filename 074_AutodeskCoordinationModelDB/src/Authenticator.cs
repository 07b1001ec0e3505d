/*
 * Wraps the AdWebServicesBase sign-in service. Token and user lookups pass straight through.
 * IsLoginValid only inspects login and token state. EnsureValidToken can also show the login
 * dialog and refresh an expired OAuth2 token. The only state kept here is the static ShowLoginUI
 * flag.
 */
using Autodesk.Revit;

namespace Autodesk.CoordinationModelDB
{
    public class Authenticator
    {
        /// <summary>
        /// Static, so once the login dialog fails or is cancelled, EnsureValidToken stops prompting
        /// for the rest of the process; nothing here sets it back to true.
        /// </summary>
        private static bool ShowLoginUI = true;

        new public static AdWebServicesBase Instance
        {
            get
            {
                return AdWebServicesBase.GetInstance();
            }
        }

        new public static AdWebServicesBaseUI InstanceUI
        {
            get
            {
                return AdWebServicesBaseUI.GetInstance();
            }
        }

        public Authenticator()
        { }

        /// <summary>
        /// Each call builds a new object, but every member is static, so instances carry no state.
        /// </summary>
        public static Authenticator GetInstance()
        {
            return new Authenticator();
        }

        public static string GetToken()
        {
            string token = Instance.GetOAuth2AccessToken();
            return token;
        }

        public static string GetUserId()
        {
            string userId = Instance.GetLoginUserName();
            return userId;
        }

        /// <summary>
        /// Returns false for a missing or expired login or an expired token, without attempting
        /// login or refresh.
        /// </summary>
        public static bool IsLoginValid()
        {
            if (!Instance.IsLoggedIn() || Instance.IsLoginExpired())
            {
                return false;
            }

            if (Instance.IsOAuth2TokenExpired())
            {
                return false;
            }
            return true;
        }

        public static bool EnsureValidToken()
        {
            bool bLoggedIn = Instance.IsLoggedIn();
            bool bLoginExpired = Instance.IsLoginExpired();
            if (!bLoggedIn || bLoginExpired)
            {
                if (ShowLoginUI)
                {
                    if(!InstanceUI.Login())
                    {
                        ShowLoginUI = false;
                        return false;
                    }
                }
                    
                // Re-checks after the dialog, or when the dialog was suppressed, because the login
                // may still be absent or expired.
                bLoggedIn = Instance.IsLoggedIn();
                bLoginExpired = Instance.IsLoginExpired();
                if (!Instance.IsLoggedIn() || Instance.IsLoginExpired())
                {
                    return false;
                }
            }

            bool bTokenExpired = Instance.IsOAuth2TokenExpired();
            if (bTokenExpired)
            {
                // A failed refresh makes the whole check fail even though the login itself is
                // valid.
                bool bOKRefreshToken = Instance.RefreshOAuth2Token(true);
                if (!bOKRefreshToken)
                {
                    return false;
                }
            }

            return true;
        }
    }
}

/*
 * Exposes the user-facing controls for the analytics provider: showing the opt-in dialog, reading
 * or setting opt-in, disabling collection for the process and checking whether a category/action
 * is collected. Each public method first checks ADPSDKVersioningUtils.AreADPVersionsCompatible, a
 * flag computed once in that class's static constructor, and only then calls a private wrapper
 * that makes the actual SDK call. An incompatible SDK or an exception from the SDK makes these
 * methods return false instead of throwing, so callers can't tell "declined" from "unavailable" by
 * the result alone.
 */
using Autodesk.ADPDesktopSDK;
using Autodesk.Analytics.Core;
using System;
using System.Threading;

namespace Analytics.NET.ADP
{
    public class ADPAnalyticsUI : IAnalyticsUI
    {
        /// <summary>
        /// This method encapsulates the calls to the underlying SDK to maintain all function calls that depend on it
        /// should adhere to internal (no public facing) accessibility in order to avoid exceptions due to incompatible 
        /// SDK versions.
        /// 
        /// When adding/modifying a function that refers to the AdpSDK API, please make sure it adheres to the above principles.
        /// </summary>
        #region internal_provider_methods

        private Boolean internal_ShowOptInDialog(string lang, bool isDuringAppStartup, IntPtr? parentWindow = null)
        {
            // A zero result from the dialog call is reported as true; any other status becomes
            // false.
            return 0 == ADPDesktopSDKAPI.DisplayDADialog(lang, isDuringAppStartup, parentWindow);
        }

        private Boolean internal_IsOptedIn()
        {
            return ADPDesktopSDKAPI.IsOptedIn();
        }

        private Int32 internal_IsOptedIn2()
        {
            // This overload takes a freshly constructed JsonValue and returns an integer status
            // rather than a bool; IsOptedIn(int, int) interprets that status.
            return ADPDesktopSDKAPI.IsOptedIn(new Autodesk.ADPDesktopSDK.JsonValue());
        }

        private void internal_SetOptedIn(bool val)
        {
            ADPDesktopSDKAPI.SetOptedIn(val);
        }

        private static Boolean internal_DisableADP()
        {
            return 0 == ADPDesktopSDKAPI.DisableADP();
        }

        #endregion

        #region public_api_methods

        /// <summary>
        /// Returns false when the SDK versions are incompatible, when the SDK throws, or when the
        /// dialog call returns a non-zero status.
        /// </summary>
        public bool ShowOptInDialog(string lang = "en", bool isDuringAppStartup = false, IntPtr? parentWindow = null)
        {
            if (ADPSDKVersioningUtils.AreADPVersionsCompatible)
            {
                try
                {
                    return internal_ShowOptInDialog(lang, isDuringAppStartup, parentWindow);
                }
                catch (Exception e)
                {
                    
                }
            }
            return false;
        }

        [Obsolete("Obsolete")]
        public void SetOptedIn(bool val)
        {
            if (ADPSDKVersioningUtils.AreADPVersionsCompatible)
            {
                try
                {
                    internal_SetOptedIn(val);
                }
                catch (Exception e)
                {
                    
                }
            }
        }

        [Obsolete("Obsolete")]
        public bool IsOptedIn()
        {
            if (ADPSDKVersioningUtils.AreADPVersionsCompatible)
            {
                
                try
                {
                    return internal_IsOptedIn();
                }
                catch (Exception e)
                {
                    
                }
            }
            return false;
        }

        /// <summary>
        /// Polls the status overload: status 0 returns true at once, status 4 returns false at
        /// once, and any other status sleeps for sleepDuration milliseconds and retries. An
        /// exception ends the loop with false, and numRetries of zero or less returns false without
        /// calling the SDK.
        /// </summary>
        public bool IsOptedIn(int numRetries, int sleepDuration)
        {
            if (ADPSDKVersioningUtils.AreADPVersionsCompatible)
            {

                // Example: numRetries 3, sleepDuration 100, statuses 1, 1, 1 give three calls and
                // three sleeps (about 300 ms, since it also sleeps after the last try), then
                // false.
                for (int i = 0; i < numRetries; i++)
                {
                    int status = 0;
                    try
                    {
                        status = internal_IsOptedIn2();
                    }
                    catch (Exception e)
                    {
                        return false;
                    }
                    if (status == 0)
                    {
                        return true;
                    }
                    else if (status == 4)
                    {
                        return false;
                    }
                    Thread.Sleep(sleepDuration);
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Reuses the registered factory's client session id and builds the name "DYN." + category
        /// + "." + action, the same form ADPClient.TrackEvent uses as its component name; a zero
        /// result from the SDK means enabled. Unlike the public methods, it doesn't check version
        /// compatibility or catch exceptions.
        /// </summary>
        internal bool IsCollectionEnabled(string action, string category)
        {
            var client = (Service.Instance.GetTrackerFactory(ADPTrackerFactory.Name) as ADPTrackerFactory).Client as ADPClient;
            return 0 == ADPDesktopSDKAPI.IsCollectionEnabled(client.SessionId, "component_name", "DYN." + category + "." + action);
        }

        /// <summary>
        /// True only when the versions are compatible, the SDK call doesn't throw and it returns
        /// zero.
        /// </summary>
        public bool DisableADPForProcessLifetime()
        {
            if (ADPSDKVersioningUtils.AreADPVersionsCompatible)
            {
                try
                {
                    return internal_DisableADP();
                }
                catch (Exception e)
                {
                    
                }
            }
            return false;
        }

        public bool IsProviderAvailable()
        {
            return ADPSDKVersioningUtils.AreADPVersionsCompatible;
        }

        #endregion
    }
}

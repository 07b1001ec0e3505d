/*
 * Wraps one SDK session: Start opens it, the Track and OnCrash methods send data through it, and
 * Stop closes it. The Initilized flag gates everything, so tracking calls return -1 until Start
 * succeeds and again after Stop. Start also captures the host name and app version, which
 * TrackEvent attaches to every event. SessionId is shared with ADPAnalyticsUI.IsCollectionEnabled,
 * which reads it from the factory's client.
 */
using Autodesk.ADPDesktopSDK;
using Autodesk.ADPDesktopSDK.Facets;
using Autodesk.Analytics.Core;
using Autodesk.Analytics.Events;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace Analytics.NET.ADP
{
    class ADPClient : IAnalyticsClient
    {
        /// <summary>
        /// Filled by the out parameter of ADPDesktopSDKAPI.Initialize in Start and passed to every
        /// later SDK call for this session.
        /// </summary>
        internal string SessionId;
        bool Initilized = false;

        string HostName = string.Empty;
        string AppVersion = string.Empty;

        public void Start(ProductInfo prodInfo, UserInfo userInfo, HostContextInfo hostInfo)
        {
            // A second Start after a successful one does nothing. A Start skipped because the
            // process isn't opted in leaves Initilized false, so a later Start can still open the
            // session.
            if (Initilized)
                return;

            //If the current process is not opted-in, then we don't initilize the session.
            if (!ADPDesktopSDKAPI.IsOptedIn())
                return;

            var product = new Product
            {
                ProductLineName = prodInfo.ProductLineName,
                ProductId = prodInfo.Id,
                ProductIdProvider = prodInfo.ProductIdProvider,
                ProductBuildId = prodInfo.BuildId,                
                ProductReleaseId = prodInfo.ReleaseId,
                ProductMasterId = prodInfo.MasterId
            };
            // These are stored before Initialize runs, so they keep their values even if
            // initialization fails.
            HostName = prodInfo.Name;
            AppVersion = prodInfo.AppVersion;

            product.SetProductMeta("AppVersion", AppVersion);
            product.SetProductMeta("HostName", HostName);

            // The parent session metadata is attached only when both the session id and the parent
            // id are non-empty.
            if (hostInfo != null && !string.IsNullOrEmpty(hostInfo.SessionId) && !string.IsNullOrEmpty(hostInfo.ParentId))
            {
                product.SetProductMeta("ADDIN_PARENT_SESSIONID", hostInfo.SessionId);
                product.SetProductMeta("ADDIN_PARENT_ID", hostInfo.ParentId);
            }

            // Only a zero status from Initialize counts as success; user information is sent only
            // in that case.
            Initilized = (0 == ADPDesktopSDKAPI.Initialize(product, out this.SessionId));
            if (Initilized)
            {
                //Set user info
                var user = new Autodesk.ADPDesktopSDK.Facets.User();

                //Dynamo ProviderName is fixed by design and configuration matching
                user.UserInfo = new List<User.UserInfoData>();

                var userInfoData = new User.UserInfoData
                {
                    ProviderName= "Dynamo_User_Id",
                    UserId = userInfo.Id,
                    LoggedIn = true
                };
                user.UserInfo = new List<User.UserInfoData> { userInfoData };

                ADPDesktopSDKAPI.SetUserInformation(user);
            }
        }

        public void Stop()
        {
            try
            {
                if (Initilized)
                {
                    // Uninitialize only runs for a session that was started; any exception from it
                    // is swallowed.
                    ADPDesktopSDKAPI.UnInitialize(SessionId);
                }
            }
            catch (Exception e)
            {
                // Catch exceptions in case we'll call Stop using an initialized client
                // though never intialized the client
            }
            
            // Reset even if Uninitialize threw, so a later Start can open a new session.
            Initilized = false;
        }

        /// <summary>
        /// Returns -1 without a session; otherwise returns the SDK's status, with the int times
        /// widened to long.
        /// </summary>
        public int OnCrash(uint crashCount = 0, int upTime = 0, int callUpTime = 0, string userGUID = null)
        {
            if(!Initilized)
                return -1;

            return ADPDesktopSDKAPI.OnCrash(SessionId, crashCount, (long)upTime, (long)callUpTime, userGUID);
        }

        /// <summary>
        /// Wraps the single attribute in a one-entry dictionary, so both overloads share the same
        /// guards and event shape.
        /// </summary>
        public int TrackEvent(string eventCategory, string eventName, string attrName, object attrValue)
        {
            return this.TrackEvent(eventCategory, eventName, 
                new Dictionary<string, object> { {attrName, attrValue} });
        }

        public int TrackEvent(string eventCategory, string eventName, 
            Dictionary<string,object> attrbutes = null)
        {
            if (!Initilized)
                return -1;

            // Every generic event is a usage-scoped waypoint named "DYN.<category>.<name>"; for
            // example, category "Ui" with name "Click" gives "DYN.Ui.Click".
            var core = new Core
            {
                Type = Core.TypeEnum.Waypoint,
                Scope = Core.ScopeEnum.Usage
            };

            var comp = core.Facet<Autodesk.ADPDesktopSDK.Facets.Component>();

            comp.ComponentName = "DYN." + eventCategory + "." + eventName;
            comp.ComponentType = "waypoint";

            if (attrbutes != null)
            {
                foreach (var it in attrbutes)
                {
                    // Values are sent as their ToString text, and a null value is passed as a null
                    // string rather than skipped.
                    comp.SetComponentAttribute(it.Key, it.Value?.ToString());
                }
            }

            // Added after the caller's attributes on every event, using the values captured in
            // Start.
            comp.SetComponentAttribute("HostName", HostName);
            comp.SetComponentAttribute("AppVersion", AppVersion);

            return ADPDesktopSDKAPI.TrackEvent(SessionId, core);
        }

        public int TrackFileEvent(int fileSize, string filePath, FileOperationEvent.Actions fileAction)
        {
            if (!Initilized)
                return -1;

            string extension;
            // If GetExtension throws on the given path, the method returns -1 and no event is
            // sent.
            try
            {
                extension = Path.GetExtension(filePath);
            }
            catch (Exception)
            {
                return -1;
            }

            // Scope by action: Export and Save map to Export, Read and Destroy to Import,
            // OpenExisting and New to Interactive, Write to Write, and any other action falls back
            // to Export.
            var core = new Core
            {
                Type = Core.TypeEnum.Content,
                Scope = fileAction == FileOperationEvent.Actions.Export ? Core.ScopeEnum.Export :
                            (fileAction == FileOperationEvent.Actions.Save ? Core.ScopeEnum.Export :
                                (fileAction == FileOperationEvent.Actions.Read ? Core.ScopeEnum.Import :
                                    (fileAction == FileOperationEvent.Actions.Destroy ? Core.ScopeEnum.Import :
                                        (fileAction == FileOperationEvent.Actions.OpenExisting ? Core.ScopeEnum.Interactive :
                                            (fileAction == FileOperationEvent.Actions.Write ? Core.ScopeEnum.Write :
                                                (fileAction == FileOperationEvent.Actions.New ? Core.ScopeEnum.Interactive : Core.ScopeEnum.Export
                                                ))))))
            };

            var content = core.Facet<Content>();

            // The content id is a fixed literal; the path contributes only its extension, so the
            // path itself isn't sent.
            content.ContentId = "FILE_ID";
            content.ContentType = extension;
            content.ContentSize = fileSize;
            
            return ADPDesktopSDKAPI.TrackEvent(SessionId, core);
        }
    }
}

/*
 * Implements the server that Revit's built-in site insert service calls to link or update site
 * files. Insert and UpdateSiteData both set up ErrorHandlingUtils for the request, build
 * SiteInsertOptions and hand them to SiteImportFile. Every exception is turned into a false
 * result, after it is reported unless it is an abort. The remaining members identify this server
 * to the service.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.Exceptions;
using System;

namespace SiteLinker
{
    class SiteServer : ISiteInsertServer
    {
        public SiteServer()
        {
        }

        public bool Insert(SiteInsertServiceData data)
        {
            try
            {
                // This must run first, because later steps and every catch block call
                // ErrorHandlingUtils.GetInstance.
                ErrorHandlingUtils.Init(data.Document.Application, data.IsRevitInAPIMode);
                SiteInsertOptions options = SiteInsertOptions.CreateFrom(data);
                SiteImportFile import = new SiteImportFile(options);
                import.CreateLinkDocument();
                return true;
            }
            catch (AbortSiteLinkException)
            {
                // just reserve it as successfully canceled
                return false;
            }
            catch (Autodesk.DesktopConnector.API.ApiException error)
            {
                ErrorHandlingUtils.GetInstance().ShowLinkError(ErrorType.DCError, error.Message);
                return false;
            }
            catch (DesktopConnectorRootException error)
            {
                
                ErrorHandlingUtils.GetInstance().ShowLinkError(ErrorType.DCError, error.Message);
                return false;
            }
            catch (Exception error)
            {
                // Any other failure is reported as an unknown error and not propagated to Revit.
                ErrorHandlingUtils.GetInstance().ShowLinkError(ErrorType.Unknown, error.Message);
                return false;
            }
        }

        /// <summary>
        /// Same flow as Insert, but it refreshes an existing link type. A
        /// DesktopConnectorRootException here reaches the general handler and is shown as Unknown.
        /// </summary>
        public bool UpdateSiteData(SiteInsertServiceData data)
        {
            try
            {
                ErrorHandlingUtils.Init(data.Document.Application, data.IsRevitInAPIMode);

                SiteInsertOptions options = SiteInsertOptions.CreateFrom(data);
                SiteImportFile import = new SiteImportFile(options);
                import.UpdateTopographyLinkData();
                return true;
            }
            catch (AbortSiteLinkException)
            {
                // just reserve it as successfully canceled
                return false;
            }
            catch (Autodesk.DesktopConnector.API.ApiException error)
            {
                ErrorHandlingUtils.GetInstance().ShowLinkError(ErrorType.DCError, error.Message);
                return false;
            }
            catch (Exception error)
            {
                ErrorHandlingUtils.GetInstance().ShowLinkError(ErrorType.Unknown, error.Message);
                return false;
            }
        }

        public string GetDescription()
        {
            return SiteLinkerResources.ServerDescription;
        }

        public string GetName()
        {
            return SiteLinkerResources.ServerName;
        }

        public System.Guid GetServerId()
        {
            // This fixed id is what SiteServerApp uses to make this server the active one.
            return new System.Guid("C6C190C2-458E-48EA-BA79-722F26A87B45");
        }

        public ExternalServiceId GetServiceId()
        {
            return ExternalServices.BuiltInExternalServices.SiteInsertService;
        }

        public string GetVendorId()
        {
            return "JALRANIX";
        }
    }
}

using System.Collections.Generic;
using System.Globalization;
using System.Web;
using Autodesk.RaaS.API;
using Autodesk.RaaS.API.Exceptions;
using Autodesk.RaaS.RevitAddin.Properties;
using Autodesk.RaaS.RevitAddin.Utility;
using Autodesk.Revit;
using Autodesk.Revit.DB;

namespace Autodesk.RaaS.RevitAddin
{
    /// <summary>
    /// Entry class for RevitAddin related to RaaS.
    /// </summary>
    internal class RenderServiceEntry
    {
        #region SOME CONSTANTS 

        // The consumer key for staging
        private const string CONSUMERKEY_STAGING = @"YOUR_STAGING_CONSUMER_KEY";

        // The consumer secret for staging
        private const string CONSUMERSECRETE_STAGING = @"YOUR_STAGING_CONSUMER_SECRET";

        // The consumer key for production
        private const string CONSUMERKEY = @"YOUR_CONSUMER_KEY";

        // The consumer secret for production
        private const string CONSUMERSECRETE = @"YOUR_CONSUMER_SECRET";

        #endregion

        /// <summary>
        /// Upload the local spinform file and return the final spd file path
        /// </summary>
        /// <param name="localFilePath"></param>
        /// <param name="finalSPDFile"></param>
        internal static void UploadFile(string localFilePath, out string finalSPDFile)
        {
            // Upload the spf file
            try
            {
                // The path of the uploaded file comes back through the out parameter. Every
                // failure except a thread abort is reported as an UploadException.
                finalSPDFile = RaaSServiceEntry.UploadFile(localFilePath);
            }
            // Do not catch thread abortion exception
            catch (System.Threading.ThreadAbortException)
            {
                // Rethrown unchanged so that aborting the upload thread is not reported as an
                // upload failure.
                throw;
            }
            catch (System.Exception e)
            {
                // Only the message is carried over. The original exception's type and stack trace
                // are not kept.
                throw new UploadException(e.Message);
            }
        }

        /// <summary>
        /// Submit an rendering request for rendering
        /// </summary>
        /// <param name="input"></param>
        /// <param name="jobList"></param>
        internal static void Render(string input, out List<JobIdNamePair> jobList)
        {
            var url = Config.ServiceUrl + "/Render/Submit";
            List<ResponseJob> jobs;
            // A null jobs list means the submit failed. Each returned job becomes an
            // id/camera-name pair.
            RaaSServiceEntry.SubmitRenderRequest(input, url, out jobs);
            // An empty but non-null list produces an empty jobList, not an exception.
            if (null != jobs)
            {
                jobList = new List<JobIdNamePair>();
                foreach (ResponseJob response in jobs)
                {
                    JobIdNamePair job = new JobIdNamePair
                    {
                        id = response.JobId,
                        name = response.CameraName
                    };
                    jobList.Add(job);
                }
            }
            else if ((null != jobs) && (0 == jobs.Count))
            {
                throw new RaaSException(@"The response is length 0 or null.");
            }
            else
                throw new RaaSException(@"Job response is null or submitting job request failed.");
        }

        /// <summary>
        /// Open the web site of RaaS client
        /// </summary>
        /// <returns></returns>
        /// 
        internal static bool Go2MyGallery()
        {
            // Every failure, including a missing or expired sign-in, ends in false. Nothing is
            // thrown to the caller.
            try
            {
                // Check whether user has logged in Autodesk account
                try
                {
                    AdWebServicesBase adws = AdWebServicesBase.GetInstance();
                    if (null == adws || !adws.IsLoggedIn() || adws.IsLoginExpired())
                        throw new AuthenticationException();
                }
                catch (System.Exception)
                {
                    // Errors from the account service itself are treated the same as not being
                    // signed in. The outer catch turns both into false.
                    throw new AuthenticationException();
                }

                // Deploy the web site for production
                string webuiUrl = string.Format(
                    CultureInfo.InvariantCulture,
                    @"{0}/index.aspx?from=revit",
                    Config.WebSiteUrl);

                // The URL is encoded twice, so '/' becomes '%2f' and then '%252f', because the
                // second pass encodes each '%' as '%25'.
                var gotourl = HttpUtility.UrlEncode(
                              HttpUtility.UrlEncode(webuiUrl));

                // Add oauth_redirect_url
                List<RequestParam> configs = new List<RequestParam>();
                configs.Add(new RequestParam(@"oauth_redirect_url", gotourl));

                // Autodesk account service url
                var accountUrl = Config.AccountUrl + "/oAuth/OAuthRedirect";

                // deploy for production ?
                var consumerKey = Config.DeployForProduction ?
                                  CONSUMERKEY : CONSUMERKEY_STAGING;

                // Key and secret are chosen by the same flag, so a production key is never paired
                // with a staging secret.
                var consumerSecrete = Config.DeployForProduction ?
                                  CONSUMERSECRETE : CONSUMERSECRETE_STAGING;

                // Get the signed url
                AdWebServicesBaseUI adws_ui = AdWebServicesBaseUI.GetInstance();
                // The signed result is appended to accountUrl and opened in the default browser.
                string SignedUrl = adws_ui.SignRequest(accountUrl,
                                           configs,
                                           HttpMethod.Get,
                                           ParsingMode.Mail,
                                           consumerKey,
                                           consumerSecrete);
                // Open the signed url with the default browser
                System.Diagnostics.Process.Start(accountUrl + SignedUrl);
                // True only means the browser launch was requested. Whether the gallery loads is
                // not checked.
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Query the rendering status and progress of the given job.
        /// </summary>
        /// <returns></returns>
        internal static void QueryRenderStatus(
            string jobId,
            out RenderingStatus status,
            out float progress)
        {
            // UrlEncode turns '=' into '%3d', and ToUpper makes it '%3D', so q becomes "jobid%3D"
            // followed by the job id.
            var urlOption = HttpUtility.UrlEncode(@"=");
            List<RequestParam> configs = new List<RequestParam>();
            configs.Add(new RequestParam(@"signedDataType", @"0"));
            // Asks for at most 10 results, starting at offset 0.
            configs.Add(new RequestParam(@"start", @"0"));
            configs.Add(new RequestParam(@"count", @"10"));
            configs.Add(new RequestParam(@"q", "jobid" + urlOption.ToUpper()
                + jobId));
            var url = Config.ServiceUrl + "/query/renderings";
            // Status and progress are filled in by QueryStatus through the out parameters.
            RaaSServiceEntry.QueryStatus(url, API.Constant.HttpMethod.GET, configs, out status, out progress);
        }
    }
}

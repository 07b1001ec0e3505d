/*
 * Wraps the add-in's HTTP calls to a remote rendering service. CreateWebRequest fetches a bearer
 * token from the signed-in single sign-on session before building any request, and throws
 * AuthenticationException when no valid session exists. UploadFile asks the storage endpoint for
 * an upload URL and a final URL, streams a local file to the upload URL with PUT, and returns the
 * final URL. SubmitRenderRequest posts a JSON body and deserializes the job list it gets back.
 * QueryStatus reads the status and progress of the first rendering in a query result. All members
 * are static and share no state beyond Config.
 */
using Autodesk.Revit;
using Autodesk.RaaS.API;
using System;
using System.Net;
using System.IO;
using System.Windows;
using Autodesk.RaaS.API.Exceptions;
using System.Web.Script.Serialization;
using Autodesk.RaaS.API.Constant;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using HttpMethod = Autodesk.RaaS.API.Constant.HttpMethod;

namespace Autodesk.RaaS.RevitAddin
{
    /// <summary>
    /// This class communicates with Render as a Service to do rendering
    /// </summary>
    internal class RaaSServiceEntry
    {
        /// <summary>
        /// Gets url of the endpoint used to retrieve temporary s3 URL. 
        /// </summary>
        internal static string GetS3EndPoint()
        {
            // The JSON answer from this endpoint holds both URLs that UploadFile extracts.
            return Config.ServiceUrl + "/render/storage?host=s3";
        }

        /// <summary>
        /// The GET to the storage endpoint must come first, because its JSON supplies the URL the
        /// file is written to. A failing HTTP status in either request throws WebException, and a
        /// missing tempFile throws FileNotFoundException.
        /// </summary>
        internal static string UploadFile(string tempFile)
        {
            string uploadUrl = "";
            string finalS3Url = "";
            HttpWebRequest request = CreateWebRequest(GetS3EndPoint(), HttpMethod.GET);
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                using (Stream stream = response.GetResponseStream())
                {
                    StreamReader streamReader = new StreamReader(stream, Encoding.UTF8);
                    try
                    {
                        string s3JsonContent = streamReader.ReadToEnd();
                        // Both values come from the same JSON document: the first is where the
                        // bytes are sent, the second is what the caller gets back.
                        uploadUrl = RetrievedJsonModifier.GetPathFromJsonString(s3JsonContent, "uploadSPDUrl");
                        finalS3Url = RetrievedJsonModifier.GetPathFromJsonString(s3JsonContent, "finalSPDUrl");
                    }
                    finally
                    {
                        streamReader.Close();
                    }
                }
            }

            // This request is built directly instead of through CreateWebRequest, so no bearer
            // token header is added.
            HttpWebRequest s3Request = System.Net.WebRequest.Create(uploadUrl) as HttpWebRequest;
            s3Request.Method = "PUT";
            // DftTimeout is in seconds and Timeout takes milliseconds, so 60 becomes 60000.
            s3Request.Timeout = Config.DftTimeout * 1000;

            using (Stream stream = s3Request.GetRequestStream())
            {
                // The file is copied in 8000-byte chunks, so a 20000-byte file takes reads of
                // 8000, 8000 and 4000, then a read of 0 that ends the loop.
                byte[] buffer = new byte[8000];
                using (FileStream fileStream = new FileStream(tempFile, FileMode.Open, FileAccess.Read))
                {
                    int bytesRead = 0;
                    while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        stream.Write(buffer, 0, bytesRead);
                    }
                }
            }

            // Getting the response waits for the upload to finish, and an error status throws
            // WebException here. The empty block only disposes the response.
            using (var s3Response = s3Request.GetResponse() as HttpWebResponse)
            {
            }

            // The final URL is returned only after the PUT has succeeded.
            return finalS3Url;
        }

        /// <summary>
        /// Submit a rendering request
        /// </summary>
        internal static void SubmitRenderRequest(string input, string serviceUrl, out List<ResponseJob> responseJob)
        {
            // Only null is rejected; an empty input is sent as an empty body.
            if (input == null || serviceUrl == null)
            {
                throw new ArgumentNullException("Render request input or serviceUrl is null.");
            }

            byte[] postBytes = Encoding.UTF8.GetBytes(input);
            HttpWebRequest request = CreateWebRequest(serviceUrl, HttpMethod.POST);
            // 2700000 ms is 45 minutes, far longer than HttpWebRequest's default of 100 seconds.
            request.Timeout = 2700000;
            request.Accept = "application/json";
            request.ContentType = "application/json";
            // ContentLength is the UTF-8 byte count, not the character count; "é" counts as 2
            // bytes.
            request.ContentLength = postBytes.Length;

            // The body is written and its stream closed before GetResponse is called, which is the
            // order HttpWebRequest requires.
            Stream requestWriter = request.GetRequestStream();
            requestWriter.Write(postBytes, 0, postBytes.Length);
            requestWriter.Close();

            HttpWebResponse response = null;
            Stream responseStream = null;
            StreamReader responseReader = null;
            try
            {
                response = request.GetResponse() as HttpWebResponse;

                responseStream = response.GetResponseStream();
                responseReader = new StreamReader(responseStream);

                string responseJson = responseReader.ReadToEnd();
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                // The response must be a JSON array of job objects. JavaScriptSerializer maps
                // their properties onto ResponseJob by name and throws ArgumentException on
                // malformed JSON.
                responseJob = serializer.Deserialize<List<ResponseJob>>(responseJson);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Each resource is null-checked, because an exception can leave any of them
                // unassigned.
                if (responseStream != null)
                {
                    responseStream.Close();
                }

                if (responseReader != null)
                {
                    responseReader.Close();
                }

                if (response != null)
                {
                    response.Close();
                }
            }
        }

        /// <summary>
        /// Query current status of render service
        /// </summary>
        internal static void QueryStatus(string url, HttpMethod method, List<RequestParam> reqParams, out RaaS.API.RenderingStatus status, out float progress)
        {
            if (url == null)
            {
                throw new ArgumentNullException("Query url is null!");
            }

            // Defaults are set before the request, so every early return leaves None and 0,
            // meaning no rendering was found.
            status = RaaS.API.RenderingStatus.None;
            progress = 0.0f;

            // reqParams are appended to the URL as a query string by GetUrlWithParameter.
            HttpWebRequest request = CreateWebRequest(url, method, reqParams);

            HttpWebResponse response = null;
            Stream responseStream = null;
            StreamReader responseReader = null;
            try
            {
                response = request.GetResponse() as HttpWebResponse;
                responseStream = response.GetResponseStream();
                responseReader = new StreamReader(responseStream);

                string responseJson = responseReader.ReadToEnd();

                JavaScriptSerializer serializer = new JavaScriptSerializer();
                // DeserializeObject yields Dictionary<string, object> for objects and object[] for
                // arrays, so dynamic access reads fields by key and array items by index.
                dynamic resultObj = serializer.DeserializeObject(responseJson);

                // A count below 1 means nothing matched the query.
                if (resultObj["count"] < 1)
                {
                    return;
                }

                if (resultObj == null || null == resultObj["renderings"])
                {
                    return;
                }

                if (null == resultObj["renderings"][0])
                {
                    return;
                }

                // Only the first rendering is examined, and its JobInfo object supplies both
                // values.
                dynamic jobInfo = resultObj["renderings"][0]["JobInfo"];
                if (null == jobInfo)
                {
                    return;
                }

                // JobStatus must name a RenderingStatus member exactly; an unknown name makes
                // Enum.Parse throw ArgumentException, which the catch below wraps.
                status = (RaaS.API.RenderingStatus)Enum.Parse(typeof(RaaS.API.RenderingStatus), (string)jobInfo["JobStatus"]);
                progress = (float)jobInfo["Progress"];
            }
            catch (Exception ex)
            {
                // Failures inside the try, whether network or parsing, are rethrown as
                // RaaSException with the original as InnerException. A null url is rejected
                // earlier with ArgumentNullException.
                throw new RaaSException("Fail to query render progress!", ex);
            }
            finally
            {
                if (responseStream != null)
                {
                    responseStream.Close();
                }

                if (responseReader != null)
                {
                    responseReader.Close();
                }

                if (response != null)
                {
                    response.Close();
                }
            }
        }

        /// <summary>
        /// Gets an OAuth2 access token from the SSO component of the signed-in user
        /// </summary>
        internal static string GetAdSSOOAuth2AccessToken()
        {
            // The try turns any exception from the single sign-on instance, including the one
            // thrown just below, into a plain AuthenticationException.
            try
            {
                var adwsInst = AdWebServicesBase.GetInstance();
                if (adwsInst == null || !adwsInst.IsLoggedIn() || adwsInst.IsLoginExpired())
                {
                    throw new AuthenticationException();
                }
            }
            catch (Exception)
            {
                throw new AuthenticationException();
            }

            // The instance is fetched again for the token, after the checks above found a
            // logged-in, unexpired session.
            return AdWebServicesBase.GetInstance().GetOAuth2AccessToken();
        }

        public RaaSServiceEntry() { }

        /// <summary>
        /// Create a web request
        /// </summary>
        internal static HttpWebRequest CreateWebRequest(string url, HttpMethod method, List<RequestParam> param = null)
        {
            // A blank or whitespace URL yields null before any token is fetched.
            if (string.IsNullOrWhiteSpace(url))
            {
                return null;
            }

            // This throws AuthenticationException without a valid session, so no request is built
            // without a bearer token.
            string accessToken = RaaSServiceEntry.GetAdSSOOAuth2AccessToken();
            HttpWebRequest request = System.Net.WebRequest.Create(GetUrlWithParameter(url, param)) as HttpWebRequest;
            request.Headers.Add("Authorization", "Bearer " + accessToken);

            switch (method)
            {
                case HttpMethod.GET:
                    request.Method = "GET";
                    break;
                case HttpMethod.POST:
                    request.Method = "POST";
                    break;
                case HttpMethod.PUT:
                    request.Method = "PUT";
                    break;
                default:
                    // Any other HttpMethod value is rejected, so only GET, POST and PUT requests
                    // are produced.
                    throw new InvalidOperationException("Not supported http method: " + method.ToString());
            }

            return request;
        }

        /// <summary>
        /// Gets RaaS request with parameters
        /// </summary>
        internal static string GetUrlWithParameter(string basicUrl, List<RequestParam> param = null)
        {
            // UriBuilder throws UriFormatException on a string it cannot parse.
            UriBuilder builder = new UriBuilder(basicUrl);
            if (param != null && param.Count != 0)
            {
                IEnumerable<string> kvpEnum = param.Select(kvp => string.Format("{0}={1}", kvp.Name, kvp.Value));
                // Setting Query replaces any query already in basicUrl; parameters (a, 1) and (b,
                // 2) give ?a=1&b=2.
                builder.Query = string.Join("&", kvpEnum);
            }

            // Without parameters, the URL keeps its own query unchanged.
            return builder.ToString();
        }
    }
}

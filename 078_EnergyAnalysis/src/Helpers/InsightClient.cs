/*
 * Submits an exported gbXML model to the analysis endpoint as a multipart POST and returns the
 * service's response body. The constructor fixes the base URL from Config and builds the
 * HttpClient on HttpRetryMessageHandler, so a failed send is retried before Simulate sees the
 * response. Simulate then appends the configured base path and the run route to that base URL.
 */
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Net.NetworkInformation;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System;
using System.Timers;

namespace EnergyAnalysis.Helpers
{
    public class InsightClient
    {
        private Uri _baseUrl;
        /// <summary>
        /// Static, so every InsightClient sends through the client created by the most recently
        /// constructed instance.
        /// </summary>
        private static HttpClient _client;
        private LogCommentToJournal _log;
        static InsightClient()
        {
        }
        
        public InsightClient(LogCommentToJournal log)
        {
            string forgeApiUrl = Config.instance.ForgeApiUrl;
            // The trailing slash makes Uri combination add the relative route after the last path
            // segment. Without the slash, that segment would be dropped and replaced by the route.
            _baseUrl = forgeApiUrl.EndsWith("/") ? new Uri(forgeApiUrl) : new Uri(forgeApiUrl+"/");
            _log = log;

            _log.LogInfo(string.Format("InsightClient set to: {0}", _baseUrl));

            _client = new HttpClient(new HttpRetryMessageHandler(_log, new HttpClientHandler()));
        }

        public async Task<string> Simulate(string gbXmlFilePath, Constants.InsightRunType runType, string accessToken)
        {
            _log.LogInfo("Simulate - GBXMLPath = " + gbXmlFilePath + ", RunType = " + Enum.GetName(typeof(Constants.InsightRunType), runType));
            // The base path is reread from Config on each call, whereas _baseUrl was fixed when
            // this client was constructed.
            var relativePath = $"{Config.instance.InsightForgeApiBasePath}/api/analysis/run";
            Uri uri = new Uri(_baseUrl, relativePath);
            _log.LogInfo("Simulate - URL path: " + uri.ToString());

            using (var request = new HttpRequestMessage(HttpMethod.Post, uri))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                using (var content = new MultipartFormDataContent())
                {
                    request.Content = content;

                    var gbxmlFilePathLocal = new Uri(gbXmlFilePath).LocalPath;

                    // The file stream must stay open until SendAsync has completed, which is why
                    // the send and the response handling sit inside this using block.
                    using (var fileStream = File.OpenRead(gbxmlFilePathLocal))
                    {
                        var fileContent = new StreamContent(fileStream);
                        fileContent.Headers.ContentType = new MediaTypeHeaderValue("multipart/form-data");
                        content.Add(fileContent, "file", Path.GetFileName(gbXmlFilePath));
                        content.Add(new StringContent(Enum.GetName(typeof(Constants.InsightRunType), runType)), "type");

                        var response = await _client.SendAsync(request);

                        if (response.IsSuccessStatusCode)
                        {
                            _log.LogInfo("Simulate - Model submitted successfully.");
                            var result = await response.Content.ReadAsStringAsync();
                            return result;
                        }
                        // A non-success status, including a 5xx left after the handler's retries,
                        // ends with the response body logged and thrown as the exception message.
                        var errorString = await response.Content.ReadAsStringAsync();
                        _log.LogException(errorString);
                        throw new Exception(errorString);
                    }
                }
            }
        }

    }
}

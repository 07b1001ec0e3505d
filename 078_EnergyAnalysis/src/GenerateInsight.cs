/*
 * Uploads a gbXML file with project settings to the configured Insight 360 service and returns the
 * model id it reports. Execute zips the file into memory with _Zip and builds a multipart form
 * from it and the string fields. It adds an OAuth2 bearer token and client headers, then sends the
 * request and blocks until a response arrives. _HandleResult turns the response into a model id,
 * an error dialog followed by -1, or an exception.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using ICSharpCode.SharpZipLib.Zip;
using Autodesk.Revit;
using EnergyAnalysis.Exceptions;
using EnergyAnalysis.Properties;
using Autodesk.Revit.UI;

namespace EnergyAnalysis
{
    public class GenerateInsight
    {
        /// <summary>
        /// This one serializer parses both success bodies and error bodies.
        /// </summary>
        public static JavaScriptSerializer JsonConvert { get; } = new JavaScriptSerializer();

        public int Execute(string projectTitle, string address,
            string buildingTypeId, string hvacSystemId,
            string latitude, string longitude,
            string operationScheduleId,
            int weatherStationId, int weatherStationYear,
            string gbXmlPath, string modelId, string dashboardToken)
        {
            var config = Helpers.Config.instance;
            // The endpoint is the configured Insight 360 base URL followed by /api/run.
            var url = $"{config.Insight360Url}/api/run";

            var form = new MultipartFormDataContent();
            // The zip is sent as an attachment part named GbXml and carries the original file
            // name.
            var gbXmlContent = new StreamContent(_Zip(gbXmlPath));
            gbXmlContent.Headers.ContentType = new MediaTypeHeaderValue("application/zip");
            gbXmlContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment")
            {
                FileName = Path.GetFileName(gbXmlPath),
                Name = "GbXml"
            };
            form.Add(gbXmlContent, "GbXml");
            form.Add(new StringContent(projectTitle), "Title");
            form.Add(new StringContent(address), "Address");
            form.Add(new StringContent(buildingTypeId), "BuildingType");
            form.Add(new StringContent(hvacSystemId), "HVACSystem");
            form.Add(new StringContent(latitude), "Latitude");
            form.Add(new StringContent(longitude), "Longitude");
            form.Add(new StringContent(operationScheduleId), "OperatingSchedule");
            // A model id of "-1" is sent as an empty field; any other value, such as "42", is sent
            // as it is.
            form.Add(new StringContent(modelId == "-1" ? string.Empty : modelId), "ModelId");
            form.Add(new StringContent(dashboardToken), "DashboardToken");
            form.Add(new StringContent(weatherStationId.ToString()), "WeatherStationId");
            form.Add(new StringContent(weatherStationYear.ToString()), "WeatherStationYear");

            var message = new HttpRequestMessage
            {
                RequestUri = new Uri(url),
                Method = System.Net.Http.HttpMethod.Post,
                Content = form
            };

            var instance = AdWebServicesBase.GetInstance();
            // The bearer token comes from the shared web-services instance, and the version header
            // reuses the value stored by Application at startup.
            var accessToken = instance.GetOAuth2AccessToken();
            message.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
            message.Headers.Add("X-Client-Name", "Revit");
            message.Headers.Add("X-Client-Version", Application.RevitVersion);

            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // Wait blocks the calling thread until the response arrives, and a send failure
                // surfaces from it wrapped in an AggregateException.
                var task = client.SendAsync(message);
                task.Wait();
                return _HandleResult(task);
            }
        }

        private static int _HandleResult(Task<HttpResponseMessage> task)
        {
            // The body is read before the status is checked, so both branches can use it.
            var contentTask = task.Result.Content.ReadAsStringAsync();
            contentTask.Wait();

            if (task.Result.StatusCode == HttpStatusCode.OK)
            {
                var result = JsonConvert.Deserialize<CreateRunResponse>(contentTask.Result);
                return result.ModelId;
            }
            else
            {
                // For a non-OK response, a body with a non-null message is shown in a dialog and
                // -1 is returned. A null message throws HandledServerException, and a body that
                // parses to null throws a general exception.
                dynamic error = JsonConvert.Deserialize<object>(contentTask.Result);
                if (error != null)
                {
                    string message = error["message"];
                    if (message != null)
                    {
                        var display = new TaskDialog(Resources.StringInsightUploadFailedTitle);
                        display.MainContent = message;
                        display.CommonButtons = TaskDialogCommonButtons.Close;
                        display.DefaultButton = TaskDialogResult.Close;
                        display.TitleAutoPrefix = false;
                        display.Show();
                    }
                    else
                    {
                        throw new HandledServerException(message);
                    }
                }
                else
                {
                    throw new Exception("There has been an unexpected problem.");
                }
            }
            // This line is reached only after the error dialog, because the OK branch returns and
            // the other error paths throw.
            return -1;
        }

        private static Stream _Zip(string fileName)
        {
            // zip it up
            MemoryStream memStream = new MemoryStream();
            ZipOutputStream zipStream = new ZipOutputStream(memStream);
            // The archive holds a single entry named after the file and stamped with the current
            // time.
            zipStream.PutNextEntry(new ZipEntry(Path.GetFileName(fileName)) { DateTime = DateTime.Now });
            // The file is copied in 4096-byte chunks; a 10,000-byte file reads 4096, 4096, 1808
            // and then 0, which ends the loop.
            byte[] buffer = new byte[4096];
            int bytesRead;

            using (FileStream fileStream = File.OpenRead(fileName))
            {
                do
                {
                    bytesRead = fileStream.Read(buffer, 0, buffer.Length);
                    zipStream.Write(buffer, 0, bytesRead);
                } while(bytesRead > 0);
            }
            
            // Finish writes the zip directory without closing memStream, and the seek rewinds it
            // so StreamContent uploads from the first byte.
            zipStream.Finish();

            memStream.Seek(0, SeekOrigin.Begin);
            return memStream;
        }
    }
}

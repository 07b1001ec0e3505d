/*
 * Handles calls from script in the survey page, where MainWindow registers an instance under the
 * name "HostObject": it opens http/https links externally, closes the window on the survey-closed
 * event, and resizes it on the engagement-drawn event. Window work is passed through the window's
 * Dispatcher.
 */
using System;
using System.Diagnostics;

using Newtonsoft.Json;

namespace Sentiment
{
    public class HostObject
    {
        private readonly MainWindow HostControl;

        public HostObject(MainWindow host)
        {
            HostControl = host;
        }

        public void launchBrowser(string url, bool sign)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out Uri target) ||
                (target.Scheme != Uri.UriSchemeHttp && target.Scheme != Uri.UriSchemeHttps))
            {
                return;
            }
            var psi = new ProcessStartInfo
            {
                FileName = url
            };
            Process.Start(psi);
        }

        public void cefQuery(string callbackData)
        {
            // Any other callback string is ignored.
            if (callbackData == GainsightEvent.SURVEY_CLOSED)
            {
                HostControl.Dispatcher.Invoke(new Action(() =>
                {
                    HostControl.Close();
                }));
            }
        }

        public void cefQueryPayload(string eventName, string payload)
        {
            if (eventName == GainsightEvent.ENGAGEMENT_DRAWN)
            {
                ResizeHostWindow(payload);
            }
        }

        private void ResizeHostWindow(string parameters)
        {
            int widthInPixel = 0;
            int heightInPixel = 0;
            try
            {
                // Expects JSON such as {"width":400,"height":300}; malformed JSON or missing
                // fields throw, the catch swallows it, and the window keeps its size.
                dynamic surveyData = JsonConvert.DeserializeObject(parameters);
                widthInPixel = surveyData.width;
                heightInPixel = surveyData.height;
                
                HostControl.Dispatcher.Invoke(new Action(() =>
                {
                    // A width or height of zero or less makes ResizeBrowserWindow close the
                    // window.
                    HostControl.ResizeBrowserWindow(widthInPixel, heightInPixel);
                }));
            }
            catch (Exception)
            {

            }
        }        
    }
}

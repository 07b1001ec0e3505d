/*
 * Opens an Insight 360 page in the default browser through Process.Start, building its address
 * from Config.instance.Insight360Url.
 */
using System;
using System.Diagnostics;
using EnergyAnalysis.Helpers;

namespace EnergyAnalysis
{
    public class ShowInsight360 : IDisposable
    {
        const string urlGbsRetirementFaq = "https://support.example/technical/article/gbs-retirement-faq.html";

        Config _config;

        public ShowInsight360()
        {
            _config = Config.instance;
        }

        public void Dispose()
        {

        }

        public void Show(int? modelId, Guid? dashboardToken)
        {
            string url = _GetInsight360Url(modelId, dashboardToken);
            Process.Start(url);
        }

        /// <summary>
        /// A model id takes precedence over a dashboard token: id 42 gives the base followed by
        /// /Model/42 even when a token is also passed, and with neither the fixed retirement FAQ
        /// address is returned.
        /// </summary>
        private string _GetInsight360Url(int? modelId, Guid? dashboardToken)
        {
            var config = Config.instance;
            if(modelId != null)
            {
                return string.Format("{0}/Model/{1}", config.Insight360Url, modelId);
            }
            if(dashboardToken != null)
            {
                return string.Format("{0}/ECR?dashboardToken={1}", config.Insight360Url, dashboardToken);
            }
            return urlGbsRetirementFaq;
        }
    }
}

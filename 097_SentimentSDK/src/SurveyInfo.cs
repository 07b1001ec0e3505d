namespace SentimentSDK
{
    /// <summary>
    /// Information from Gainsight/Sentiment SDK about an engagement that is available.
    /// </summary>
    public class SurveyInfo
    {
        /// <summary>
        /// URL of the survey, not currently used. 
        /// </summary>
        public string SurveyURL { get; set; } = "";

        /// <summary>
        /// Header script for the survey form, must be added to the Head element of the survey form download that is provided by Gainsight. 
        /// </summary>
        public string SurveyScript { get; set; } = "";
    }
}

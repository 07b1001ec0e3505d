namespace SentimentSDK
{
    /// <summary>
    /// Additional information used for context when using the API.
    /// </summary>
    public class ProductInfo
    {
        /// <summary>
        /// Session ID of the user. Can be left blank if not available.
        /// </summary>
        public string AdpSessionId { get; set; } = "";

        /// <summary>
        /// Name of the product using the SDK. Name should be more of an arbitrary name and not necessarily the name the company is calling a product. Name is only used to match up company names with product names.
        /// </summary>
        public string ProductName { get; set; } = "";

        /// <summary>
        /// Product language, such as English (United States). Can be left blank if not available/not applicable.
        /// </summary>
        public string Language { get; set; } = "";

        /// <summary>
        /// Product build, such as 22.0.1.47. Can be left blank if not available/not applicable.
        /// </summary>
        public string Build { get; set; } = "";

        /// <summary>
        /// LicenseUsage, such as Commercial. Can be left blank if not available/not applicable.
        /// </summary>
        public string LicenseUsage { get; set; } = "";

        /// <summary>
        /// L:icenseModel that the customer uses, such and Standalone or Network. Can be left blank if not available/not applicable. 
        /// </summary>
        public string LicenseModel { get; set; } = "";
    }
}

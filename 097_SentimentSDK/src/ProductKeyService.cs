/*
 * Maps a product line name to its product key and appends a suffix chosen by build environment.
 * Lookup is an exact, case-sensitive match against a table filled once in the static constructor.
 */
using System.Collections.Generic;
using SentimentSDK;
using Serilog;

namespace SentimentSDK
{
    internal static class ProductKeyService
    {
        /// <summary>
        /// Filled only by the static constructor and only read after that.
        /// </summary>
        private static readonly Dictionary<string, string> ProductKeys;

        //Initialize the hashmap of product lines to product keys.
        static ProductKeyService()
        {
            ProductKeys = new Dictionary<string, string>
            {
                { "INVPROSA", "<PRODUCT_KEY_INVPROSA>" },
                { "RVT", "<PRODUCT_KEY_RVT>" },
                { "RVTLT", "<PRODUCT_KEY_RVTLT>" },

                //This is for testing purposes.
                { "SAMPLEAPP", "<PRODUCT_KEY_SAMPLEAPP>" }
            };
        }

        internal static string GetProductKey(string productLine, int envEnum)
        {
            var defaultKey = "";

            //Get the product key
            try
            {
                // An unknown product line throws KeyNotFoundException. It is logged and returned
                // as an empty key, with no environment suffix added.
                defaultKey = ProductKeys[productLine];
            }
            catch (KeyNotFoundException e)
            {
                LogManager.Log.ForContext(typeof(ProductKeyService)).Error(e.Message);
                return defaultKey;
            }

            return ConvertProductKeyByEnv(defaultKey, envEnum);
        }

        //Select the correct product key based on the environment.
        private static string ConvertProductKeyByEnv(string productKey, int envEnum)
        {
            var environment = "";
            // Each case compares against a BuildEnvironment member cast to int. Any other value
            // leaves the suffix empty, so the key comes back unchanged.
            switch (envEnum)
            {
                case (int)BuildEnvironment.Development:
                    environment = "-1";
                    break;
                case (int)BuildEnvironment.QA:
                    environment = "-2";
                    break;
                case (int)BuildEnvironment.Experimental:
                    environment = "-3";
                    break;
                case (int)BuildEnvironment.Production:
                    environment = "-4";
                    break;
            }

            // Example: a key "abc" with BuildEnvironment.QA gives "abc-2", and with Production it
            // gives "abc-4".
            return productKey + environment;
        }
    }
}

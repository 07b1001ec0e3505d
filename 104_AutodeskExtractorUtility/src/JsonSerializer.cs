using System;
using log4net;
using Newtonsoft.Json;
using JavaScriptSerializer = System.Web.Script.Serialization.JavaScriptSerializer;

namespace Autodesk.ExtractorUtility
{
    public static class JsonSerializer
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(JsonSerializer));

        [Serializable]
        public sealed class BadJsonStringException : Exception
        {
            public BadJsonStringException(string message, Exception innerException)
                : base(message, innerException)
            { }

            private BadJsonStringException(
                System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context)
                : base(info, context)
            { }
        }

        public static string Stringify<T>(T obj)
        {
            // Null serialises to an empty string, and Parse turns an empty string back into
            // default(T).
            if (obj == null)
            {
                return string.Empty;
            }

            try
            {
                var serializer = new JavaScriptSerializer
                {
                    MaxJsonLength = int.MaxValue
                };

                return serializer.Serialize(obj);
            }
            catch (Exception ex)
            {
                Log.Error($"Unable to serialize object of type {typeof(T)}.", ex);
                throw;
            }
        }

        public static T Parse<T>(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return default(T);
            }

            try
            {
                var serializer = new JavaScriptSerializer
                {
                    MaxJsonLength = int.MaxValue
                };

                return serializer.Deserialize<T>(str);
            }
            catch (Exception ex)
            {
                Log.Error($"Failed to deserialize JSON string to {typeof(T)} object. JSON: {str}", ex);
                // Wraps every parse failure in one exception type; the full JSON goes only to the
                // log.
                throw new BadJsonStringException($"Failed to deserialize JSON string to {typeof(T)} object.", ex);
            }
        }
    }
}

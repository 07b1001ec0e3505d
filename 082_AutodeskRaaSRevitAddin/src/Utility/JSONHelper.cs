/*
 * JSON conversion helpers built on two serializers. DataContractJsonSerializer handles known
 * data-contract types, and JavaScriptSerializer handles objects whose type is only known at run
 * time. Text is UTF-8 in both directions.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Web.Script.Serialization;

namespace Autodesk.RaaS.RevitAddin.Utility
{
    static class JSONHelper
    {
        /// <summary>
        /// The serializer is built for the static type T, not for obj's run-time type.
        /// </summary>
        public static string ToJson<T>(this T obj)
            where T : class
        {
            DataContractJsonSerializer jsonSer = new DataContractJsonSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                jsonSer.WriteObject(stream, obj);
                return System.Text.Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        // Use this if we don't know exactly the specific type of an object.
        public static string ToJsonFromObject(object obj)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            return js.Serialize(obj);
        }

        public static T FromJson<T>(string json)
            where T : class
        {
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                DataContractJsonSerializer jsonSer = new DataContractJsonSerializer(typeof(T));
                // The as-cast yields null instead of throwing when the result isn't a T; malformed
                // JSON still throws from ReadObject.
                return jsonSer.ReadObject(ms) as T;
            }
        }

        // Use this if we don't know exactly the specific type of an object.
        public static object FromJsonToObject(string json)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            // Yields dictionaries, object arrays or primitives rather than typed objects.
            return js.DeserializeObject(json);
        }
    }
}

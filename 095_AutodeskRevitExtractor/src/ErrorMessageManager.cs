/*
 * Loads localized error message templates from a JSON file next to the executing assembly and
 * returns them by code. Load reads the file and JSONParse keeps the locale, the context and every
 * entry whose key has the "Revit-" prefix, stored under the key without it. getMessage returns a
 * fixed template for the general exception code, otherwise the looked-up text, and logs and
 * returns an empty string for unknown codes.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using Autodesk.ExtractorUtility;
using System.Web.Script.Serialization;
using ExtractorToolkitInterop;

namespace Autodesk.RevitExtractor
{
    public class ErrorMessageManager : IMessageCodeGetter
    {
        public const string ErrorMessageFileName = "extractor-Revit.loc.json";
        public const string PrefixOfMessage = "Revit-";
        public string locale { get; set; }
        public string context { get; set; }
        public Dictionary<string, string> Revit { get; set; }

        private static readonly ILog log = LogManager.GetLogger(typeof(Program));

        public string getMessage(string code)
        {
            // Checked before the dictionary, so this code needs no entry in the file.
            if ((ErrorCodes.EUGeneralException).ToString() == code)
            {
                return "Revit internal error thrown with message - {0}";
            }

            if (Revit.ContainsKey(code))
            {
                return Revit[code];
            }
            log.ErrorFormat("Failed to get the message from the code - {0} - from the file - {1}", code, ErrorMessageFileName);
            return string.Empty;
        }

        public static ErrorMessageManager Load()
        {
            // The file is looked up beside the assembly location given by CodeBase; read errors
            // are not caught here.
            string fileText = File.ReadAllText(Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath), ErrorMessageFileName));
            return JSONParse(fileText);
        }

        static private ErrorMessageManager JSONParse(string jsonString)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // Raises the serializer's default length limit so large message files can be parsed.
            serializer.MaxJsonLength = Int32.MaxValue;
            ErrorMessageManager mgr = new ErrorMessageManager() { Revit = new Dictionary<string, string>(), locale = string.Empty, context = string.Empty };
            var deserializedObject = serializer.Deserialize<Dictionary<string, string>>(jsonString);
            foreach (var key in deserializedObject.Keys)
            {
                string message = deserializedObject[key];
                if (key == "@@locale")
                {
                    mgr.locale = message;
                }
                else if (key == "@@context")
                {
                    mgr.context = message;
                }
                else if (key.StartsWith(PrefixOfMessage))
                {
                    // Strips the prefix, e.g. "Revit-1001" is stored as "1001"; keys without the
                    // prefix are discarded.
                    string pureKey = key.Substring(PrefixOfMessage.Length);
                    mgr.Revit.Add(pureKey, message);
                }
            }
            return mgr;
        }


    }
}

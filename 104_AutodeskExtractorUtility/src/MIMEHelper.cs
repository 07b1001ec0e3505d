using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.ExtractorUtility
{
    /// <summary>
    /// A class to get MIME type from file extension
    /// </summary>
    public static class MIMEHelper
    {
        /// <summary>
        /// store the mapping between file extension and its MIME
        /// </summary>
        private static Dictionary<string, string> mMIMEMap = null;

        /// <summary>
        /// static constructor
        /// </summary>
        static MIMEHelper()
        {
            // Keys are lower case with a leading dot, because GetMIME lowercases its input. For
            // example, ".PNG" finds "application/image", while "png" without a dot gets the
            // fallback.
            mMIMEMap = new Dictionary<string, string>();
            mMIMEMap.Add(".png", "application/image");
            mMIMEMap.Add(".dwg", "application/vnd.autodesk.autocad.dwg");
            mMIMEMap.Add(".ifc", "application/vnd.autodesk.cad");
            mMIMEMap.Add(".jpg", "application/image");
        }

        /// <summary>
        /// get MIME string from file extension
        /// </summary>
        /// <param name="fileExtension"></param>
        /// <returns>A MIME string</returns>
        public static string GetMIME(string fileExtension)
        {
            // Null or empty input becomes "", which has no entry and so yields
            // "application/others". ToLower uses the current culture.
            string ext = string.Empty;
            if (!string.IsNullOrEmpty(fileExtension))
                ext = fileExtension.ToLower();

            if (mMIMEMap.ContainsKey(ext))
                return mMIMEMap[ext];

            return "application/others";//MIME for generic files
        }
    }
}

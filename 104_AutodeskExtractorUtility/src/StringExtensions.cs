using System;
using Autodesk.ExtractorUtility;

namespace Autodesk.ExtractorUtility
{
    /// <summary>
    /// An extension class for manipulating <see cref="string" />.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Check if the specified <see cref="string" /> str is longer than <paramref name="maxLength" />, and if yes, crop
        /// the str to under <paramref name="maxLength" />.
        /// </summary>
        /// <param name="str">the string instance</param>
        /// <param name="maxLength">the max length of str</param>
        /// <param name="croppedStr">the result </param>
        /// <returns><c>true</c> if str is longer than <paramref name="maxLength" />, otherwise <c>false</c>; croppedStr
        /// is null if str is null otherwise it contains the cropped </returns>
        public static bool CropString(this string str, int maxLength, out string croppedStr)
        {
            if (str == null)
            {
                throw new ArgumentNullException(nameof(str));
            }
            if (maxLength <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(maxLength), maxLength, @"max length must be greater than 0.");
            }

            // A string exactly maxLength long is returned unchanged. A longer one keeps
            // maxLength-1 characters plus one ellipsis character: "abcdef" with 4 gives "abc…",
            // and with 1 gives "…".
            if (str.Length <= maxLength)
            {
                croppedStr = str;
                return false;
            }

            // crop the string
            croppedStr = str.Substring(0, maxLength - 1) + '…';
            return true;
        }
    }
}

/*
 * String and XYZ helpers for reading space-separated coordinate text with a culture-independent
 * number format. TryParseSSV swaps the first two values of each group, so the second value becomes
 * X and the first becomes Y.
 */
using Autodesk.Revit.DB;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;

namespace SiteLinker
{
    /// <summary>
    /// Utility class for general functions for XYZ
    /// </summary>
    internal static class XYZExtensions
    {
        private static char[] m_separator = { ' ' };
        /// <summary>
        /// Built on first use with "." as the decimal separator, so parsing doesn't follow the
        /// current culture.
        /// </summary>
        private static NumberFormatInfo m_provider = null;

        /// <summary>
        /// Get number format
        /// </summary>
        /// <returns></returns>
        private static NumberFormatInfo GetFormatProvider()
        {
            if(m_provider == null)
            {
                m_provider = new NumberFormatInfo();
                m_provider.NumberDecimalSeparator = ".";
            }

            return m_provider;
        }
        
        /// <summary>
        /// Compares only X and Y; Z is ignored.
        /// </summary>
        public static bool IsAlmostEqualIn2D(this XYZ thisXYZ, XYZ otherXYZ)
        {
            return MathComparisonUtils.IsAlmostZero(thisXYZ.X - otherXYZ.X) &&
                       MathComparisonUtils.IsAlmostZero(thisXYZ.Y - otherXYZ.Y);
        }

        /// <summary>
        /// Line breaks are removed rather than replaced by spaces, and only spaces are trimmed. For
        /// example, " 1 2 3 " gives "1", "2", "3".
        /// </summary>
        public static string[] CleanAndSplitSpace(this string text)
        {
            return text.Replace("\r\n", "").Replace("\n", "").Trim(new char[] { ' ' }).Split(m_separator);
        }
        /// <summary>
        /// Try parse a string space delimited 
        /// </summary>
        /// <param name="text"></param>
        /// <param name="step"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static bool TryParseSSV(this string text, int step, out IList<XYZ> list)
        {
            // A token that isn't a number makes double.Parse throw, and that exception isn't
            // caught here.
            NumberFormatInfo format = GetFormatProvider();
            string[] tokens = text.CleanAndSplitSpace();
            int count = tokens.Count();

            list = new List<XYZ>();
            // Fails when the token count isn't a whole number of groups. A step other than 2 or 3
            // returns true with an empty list. With step 3, "10 20 5" gives XYZ(20, 10, 5).
            if (count == 0 || count % step != 0)
            {
                return false;
            }
            for (int i = 0; i < count; i += step)
            {
                if (step == 2)
                {
                    // With step 2, Z is 0, so "10 20" gives XYZ(20, 10, 0).
                    list.Add(new XYZ(double.Parse(tokens[i + 1], format), double.Parse(tokens[i], format), 0.0));
                }
                else if (step == 3)
                {
                    list.Add(new XYZ(double.Parse(tokens[i + 1], format), double.Parse(tokens[i], format), double.Parse(tokens[i + 2], format)));
                }
            }

            return true;
        }

        public static bool TryParseSSV(this string text, out XYZ point)
        {
            NumberFormatInfo format = GetFormatProvider();
            var tokens = text.CleanAndSplitSpace();
            var count = tokens.Count();

            point = null;
            // A multiple of three tokens is required, but only the first three are used: "1 2 3 4
            // 5 6" gives XYZ(2, 1, 3).
            if (count == 0 || count % 3 != 0)
            {
                return false;
            }

            point = new XYZ(double.Parse(tokens[1], format), double.Parse(tokens[0], format), double.Parse(tokens[2], format));

            return true;
        }
    }
}

/*
 * Adds two string helpers: a null-tolerant, culture-invariant, case-insensitive comparison, and a
 * regex scan that collects every substring lying between a start marker and an end marker.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace GenerativeDesign.AssemblyInspector.Extensions
{
    public static class StringExtensions
    {
        public static bool EqualsIgnoreCase(this string input, string compare) => input?.Equals(compare,StringComparison.InvariantCultureIgnoreCase)??false;

        public static ICollection<string> GetAllTextBetweenValues(this string text, string start, string end)
        {
            if (string.IsNullOrEmpty(text)) return Array.Empty<string>();

            // Markers are escaped so they match literally; the lazy group takes the shortest text
            // and '.' stops at line breaks, so "[a][b]" with "[" and "]" yields "a" and "b".
            var regexPatternToFetchString= new Regex(Regex.Escape(start) + "(.*?)" + Regex.Escape(end));
            var matches = regexPatternToFetchString.Matches(text);

            if (matches.Count == 0) return Array.Empty<string>();

            List<string> listOfFetchedText = new List<string>();

            foreach (Match match in matches)
            {
                listOfFetchedText.Add(match.Groups[1].Value);
            }

            return listOfFetchedText;
        }
    }
}

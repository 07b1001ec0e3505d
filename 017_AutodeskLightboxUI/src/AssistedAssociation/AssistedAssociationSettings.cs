/*
 * Builds assisted-association settings from a list of named rule entries, reading each entry by
 * its exact, case-sensitive name and ignoring names it does not know. Category filter and
 * parameter transfer entries are lists of strings, and each string holds two bracketed groups that
 * map one source category to a set of categories or built-in parameters. The overlap and inflation
 * entries are parsed from their first value using the document's display units, and the enable
 * flag is parsed as a boolean. An entry that fails to parse leaves its property at the default
 * instead of stopping construction.
 */
using Autodesk.LightboxUI.Helpers;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using LightboxCore.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Autodesk.LightboxUI.AssistedAssociation
{
    internal sealed class AssistedAssociationSettings
    {
        /// <summary>
        /// Keyed by source category; the first valid entry for a category wins, and later entries
        /// for the same category are skipped.
        /// </summary>
        public Dictionary<BuiltInCategory, HashSet<BuiltInCategory>> FilterCategories { get; set; } = new Dictionary<BuiltInCategory, HashSet<BuiltInCategory>>();

        public double OverlappingPercentage { get; set; }
        /// <summary>
        /// Length in Revit internal units, as returned by UnitFormatUtils.TryParse; stays 0 if the
        /// entry is absent or cannot be parsed.
        /// </summary>
        public double InflateBoundingBox { get; set; }

        public bool EnableTransferParameters { get; set; }
        public Dictionary<BuiltInCategory, HashSet<BuiltInParameter>> TransferParameters { get; set; } = new Dictionary<BuiltInCategory, HashSet<BuiltInParameter>>();



        public AssistedAssociationSettings(Document doc, IList<ActionParameter> source)
        {
            // Shared out target for both unit parses; it is copied to a property only when its
            // TryParse succeeds.
            double number = 0.0;

            foreach (var sourceValue in source)
            {
                if (sourceValue.Name.Equals("FilterCategories"))
                {
                    foreach (var value in sourceValue.Values)
                    {
                        if (!string.IsNullOrEmpty(value))
                        {
                            try
                            {
                                // Lazily captures the text between each pair of square brackets,
                                // so "[OST_Walls][OST_Floors,OST_StructuralFraming]" yields
                                // "OST_Walls" and "OST_Floors,OST_StructuralFraming"; anything
                                // other than exactly two non-empty groups is skipped without a
                                // warning.
                                MatchCollection matchsSource = Regex.Matches(value, @"(?<=\[)(.*?)(?=\])");
                                if (matchsSource.Count == 2 && !string.IsNullOrEmpty(matchsSource[0].Value) && !string.IsNullOrEmpty(matchsSource[1].Value))
                                {
                                    // Enum.Parse also accepts numeric strings, which can give
                                    // values outside the enum, hence the IsDefined check; an
                                    // unknown name throws and lands in the catch.
                                    BuiltInCategory sourceCategory = (BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), matchsSource[0].Value);
                                    if (Enum.IsDefined(typeof(BuiltInCategory), sourceCategory) && !FilterCategories.ContainsKey(sourceCategory))
                                    {
                                        // One unknown name anywhere in the list throws and
                                        // discards the whole entry, while numeric values outside
                                        // the enum are only filtered out.
                                        HashSet<BuiltInCategory> builtInCategories = matchsSource[1].Value.Split(',').Select(x => (BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), x)).Where(y => Enum.IsDefined(typeof(BuiltInCategory), y)).ToHashSet();
                                        FilterCategories.Add(sourceCategory, builtInCategories);
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                // Logs a debug warning and moves on to the next value, so one
                                // malformed string does not abort the remaining rules.
                                Application.PostInHouseDbgWarn("Invalid category in XML rules!", "Jordan Miller", "19 Apr 2022");
                                continue;
                            }
                        }
                    }
                }
                else if (sourceValue.Name.Equals("OverlappingPercentage"))
                {
                    // Only the first value is used, and a later entry with the same name
                    // overwrites an earlier successful parse.
                    var value = sourceValue.Values.FirstOrDefault();
                    if (!string.IsNullOrEmpty(value) && UnitFormatUtils.TryParse(doc.GetUnits(), SpecTypeId.Factor, value, out number))
                    {
                        // Stored as a percentage: a parsed factor of 0.25 becomes 25.
                        OverlappingPercentage = number * 100;
                    }
                }
                else if (sourceValue.Name.Equals("InflateBoundingBox"))
                {
                    var value = sourceValue.Values.FirstOrDefault();
                    if (!string.IsNullOrEmpty(value) && UnitFormatUtils.TryParse(doc.GetUnits(), SpecTypeId.Length, value, out number))
                    {
                        InflateBoundingBox = number;
                    }
                }
                else if (sourceValue.Name.Equals("TransferParameters"))
                {
                    foreach (var value in sourceValue.Values)
                    {
                        if (!string.IsNullOrEmpty(value))
                        {
                            try
                            {
                                // Same two-group bracket format as the category filter, but the
                                // second group lists built-in parameter names.
                                MatchCollection matchsSource = Regex.Matches(value, @"(?<=\[)(.*?)(?=\])");
                                if (matchsSource.Count == 2 && !string.IsNullOrEmpty(matchsSource[0].Value) && !string.IsNullOrEmpty(matchsSource[1].Value))
                                {
                                    BuiltInCategory sourceCategory = (BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), matchsSource[0].Value);
                                    if (Enum.IsDefined(typeof(BuiltInCategory), sourceCategory) && !TransferParameters.ContainsKey(sourceCategory))
                                    {
                                        HashSet<BuiltInParameter> parameters = matchsSource[1].Value.Split(',').Select(x => (BuiltInParameter)Enum.Parse(typeof(BuiltInParameter), x)).Where(y => Enum.IsDefined(typeof(BuiltInParameter), y)).ToHashSet();
                                        TransferParameters.Add(sourceCategory, parameters);
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                Application.PostInHouseDbgWarn("Invalid category in XML rules!", "Jordan Miller", "19 Apr 2022");
                                continue;
                            }
                        }
                    }
                }
                else if (sourceValue.Name.Equals("EnableTransferParameters"))
                {
                    var value = sourceValue.Values.FirstOrDefault();
                    // bool.TryParse accepts "true" or "false" in any letter case; anything else
                    // leaves the flag unchanged.
                    if (!string.IsNullOrEmpty(value) && bool.TryParse(value, out bool enableParameters))
                    {
                        EnableTransferParameters = enableParameters;
                    }
                }
            }
        }
    }
}

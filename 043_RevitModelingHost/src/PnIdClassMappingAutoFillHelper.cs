/*
 * Matches a P&ID class name against Revit family names and picks one family id.
 * FindMatchedRevitFamilyId builds a PnIdClassMappingMatch, whose constructor splits the class name
 * with SeperateName. calculateAutoFill then puts each Revit name into an ExactMatch,
 * TotallyContainMatch or PartiallyContainMatch bucket on that match object, and
 * GetHighestMatchRevitID reads the buckets back in priority order. The separator list is a static
 * field shared by every call and filled lazily on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
#region NameSpace for Revit
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

#endregion Namespace for Revit
namespace RevitModelingHost
{
    /// <summary>
    /// provide utilities to split PnId Class name into Strings, export Revit Family Name into strings, and then calculate the matched score between these strings
    /// </summary>
    internal class PnIdClassMappingAutoFillHelper
    {
        /// <summary>
        /// there chars are used as a seperator during parsing PnId class name into strings
        /// </summary>
        public static List<char> s_Seperators = null;

        /// <summary>
        /// Split the string Name into String into a string list
        /// Support " ", "_", ";", "/", ".", "-", ","
        /// </summary>
        /// <param name="strName">the original string</param>
        /// <returns>string list collection </returns>
        public static List<string> SeperateName(string strName, bool bIgnoreUpperCase = false)
        {
            List<string> ret = new List<string>();

            // The list is filled on demand so callers need no init step; because the check is
            // Count < 1, an emptied list is refilled with the defaults.
            if (s_Seperators == null)
            {
                s_Seperators = new List<char>();
            }

            if (s_Seperators.Count < 1)
            {
                // to initialize the list
                s_Seperators.Add(' ');
                s_Seperators.Add('_');
                s_Seperators.Add(';');
                s_Seperators.Add('/');
                s_Seperators.Add('.');
                s_Seperators.Add('-');
                s_Seperators.Add(',');
            }

            // start marks the first character of the current token, and a token is emitted only
            // when its last index end is strictly greater than start, so one-character tokens are
            // never kept; for example "A_B" yields an empty list.
            int start = 0;
            int end = 0;

            char[] ary = strName.ToCharArray();

            for (int i = 0; i < ary.Count(); i++)
            {
                if (s_Seperators.Contains(ary[i]))
                {
                    end = i - 1;

                    if (end > start)
                    {
                        string s = strName.Substring(start, end - start + 1);
                        // Blank tokens and duplicates are dropped, so the list holds distinct
                        // parts in first-seen order.
                        if (!string.IsNullOrEmpty(s) && !string.IsNullOrWhiteSpace(s) && !ret.Contains(s))
                        {
                            ret.Add(s);
                        }                     
                    }

                    start = i + 1;
                    end = start;
                }
                else
                {
                    // Unless bIgnoreUpperCase is set, an ASCII capital begins a new token:
                    // "GateValve" splits at index 4 into "Gate" (0..3) and "Valve". A run of
                    // capitals such as "PnID" gives only "Pn", since "I" and "D" each form a
                    // single-letter token.
                    if (!bIgnoreUpperCase && ary[i] >= 'A' && ary[i] <= 'Z')
                    {
                        end = i - 1;
                        if (end > start)
                        {
                            string s = strName.Substring(start, end - start + 1);
                            if (!string.IsNullOrEmpty(s) && !string.IsNullOrWhiteSpace(s) && !ret.Contains(s))
                            {
                                ret.Add(s);
                            }
                        }

                        start = i;
                        end = start;
                    }
                }
            }

            // Flushes the trailing token after the loop; for "Ball_Valve", start is 5 here and the
            // tail "Valve" is added.
            if ( start < (ary.Count() - 1))
            {
                end = ary.Count() - 1;
                string s = strName.Substring(start, end - start + 1);
                if (!string.IsNullOrEmpty(s) && !string.IsNullOrWhiteSpace(s) && !ret.Contains(s))
                {
                    ret.Add(s);
                }
            }

            return ret;
        }

        /// <summary>
        /// calculate the auto fill type by comparing the strings split from RevitFamilyNames and the strings split from PnId class name string fields
        /// only when the result type is not a totally matching, we put the result into classMappingMatch
        /// </summary>
        /// <param name="revitNames">the revit family names list</param>
        /// <param name="classMappingMatch">the PnIdClassMapping item</param>
        public static void calculateAutoFill(Dictionary<Autodesk.Revit.DB.ElementId, string> revitNames, ref PnIdClassMappingMatch classMappingMatch)
        {
            // Nothing is inserted when there are no names or no match object.
            if (revitNames == null || revitNames.Count < 1 || classMappingMatch == null)
            {
                return;
            }

            List<string> PnIdClassNames = classMappingMatch.GetSeperatedPnIdClassNames();

            foreach (KeyValuePair<ElementId,string> item in revitNames)
            {
                // The stages run from strictest to loosest and each name lands in at most one
                // bucket; both == and Contains compare case-sensitively.
                if (!string.IsNullOrEmpty(item.Value))
                {
                    if (item.Value == classMappingMatch.PnIdClassName)
                    {
                        classMappingMatch.InsertRevitNameByAutoFillType(AutoFillType.ExactMatch, item.Key, item.Value);
                    }
                    else if (item.Value.Contains(classMappingMatch.PnIdClassName))
                    {
                        classMappingMatch.InsertRevitNameByAutoFillType(AutoFillType.TotallyContainMatch, item.Key, item.Value);
                    }
                    else
                    {
                        if (PnIdClassNames != null && PnIdClassNames.Count > 0)
                        {
                            // n counts how many split parts occur in the Revit name. With parts
                            // ["Gate","Valve"], "Valve_Gate_DN50" gives n = 2 and becomes a
                            // TotallyContainMatch, "Ball Valve" gives n = 1 and becomes a
                            // PartiallyContainMatch, and a name with neither part is not recorded.
                            int n = 0;

                            foreach (string pnidClassName in PnIdClassNames)
                            {
                                if (item.Value.Contains(pnidClassName))
                                {
                                    n++;
                                }
                                if (n == PnIdClassNames.Count)
                                    break;
                            }

                            if (n == PnIdClassNames.Count)
                            {
                                classMappingMatch.InsertRevitNameByAutoFillType(AutoFillType.TotallyContainMatch, item.Key, item.Value);
                            }
                            else if (n > 0)
                            {
                                classMappingMatch.InsertRevitNameByAutoFillType(AutoFillType.PartiallyContainMatch, item.Key, item.Value);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// return the highest matching revitId, if not return invalid element Id
        /// </summary>
        /// <param name="classMappingMatch">the match</param>
        /// <returns></returns>
        public static Autodesk.Revit.DB.ElementId GetHighestMatchRevitID(PnIdClassMappingMatch classMappingMatch)
        {
            // Only ExactMatch and TotallyContainMatch candidates can win; partial matches are
            // recorded but never returned, so a class with only partial hits yields
            // InvalidElementId.
            Autodesk.Revit.DB.ElementId ret = Autodesk.Revit.DB.ElementId.InvalidElementId;

            if (classMappingMatch != null)
            {
                var dictExactMatch = classMappingMatch.GetRevitNameByAutoFillType(AutoFillType.ExactMatch);
                if (dictExactMatch != null && dictExactMatch.Count > 0)
                {
                    // Takes the first entry the dictionary enumerates, so when one bucket holds
                    // several candidates the choice follows the dictionary's ordering rather than
                    // any score.
                    var item = dictExactMatch.FirstOrDefault();

                    if (item.Key != null)
                    {
                        return item.Key;
                    }
                }
                var dictTotallyContain = classMappingMatch.GetRevitNameByAutoFillType(AutoFillType.TotallyContainMatch);
                if (dictTotallyContain != null && dictTotallyContain.Count > 0)
                {
                    var item = dictTotallyContain.FirstOrDefault();
                    if (item.Key != null)
                    {
                        return item.Key;
                    }
                }
            }

            return ret;
        }

        public static Autodesk.Revit.DB.ElementId FindMatchedRevitFamilyId(string pnIDClassName, Dictionary<Autodesk.Revit.DB.ElementId, string> revitFamNames, bool bIgnoreUppercase = false)
        {
            Autodesk.Revit.DB.ElementId  revitFamilyId = Autodesk.Revit.DB.ElementId.InvalidElementId;

            // A null or empty class name skips matching and returns InvalidElementId;
            // bIgnoreUppercase is passed on to the split, so setting it keeps camel-case names
            // whole.
            if (!string.IsNullOrEmpty(pnIDClassName))
            {
                PnIdClassMappingMatch classMappingMatch = new PnIdClassMappingMatch(pnIDClassName, bIgnoreUppercase);

                PnIdClassMappingAutoFillHelper.calculateAutoFill(revitFamNames, ref classMappingMatch);
                Autodesk.Revit.DB.ElementId id = PnIdClassMappingAutoFillHelper.GetHighestMatchRevitID(classMappingMatch);
                revitFamilyId = id;
            }

            return revitFamilyId;
        }
    }
}

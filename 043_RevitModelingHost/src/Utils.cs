/*
 * Static helpers for the Revit side: a direction test as an XYZ extension, lookup and update of
 * the family-to-P&ID-class mappings stored in a project document, and contextual help launching.
 * The mapping methods read a whole map through PnIDDataStorageUtils and, when updating, write the
 * whole map back.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitModelingHost.RevitHelpers;
using RevitModelingHost.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading;

namespace RevitModelingHost
{
    /// <summary>
    /// Revit application side utils
    /// </summary>
    static class Utils
    {
        /// <summary>
        /// Compare if two Xyz is parallel with precison tol
        /// </summary>
        /// <param name="thisVect"></param>
        /// <param name="vec"></param>
        /// <param name="tol"></param>
        /// <returns></returns>
        public static bool IsParallelTo(this XYZ thisVect, XYZ vec, double tol)
        {
            // A zero-length vector has no direction, so it never counts as parallel, not even to
            // another zero vector.
            if (thisVect.IsZeroLength() || vec.IsZeroLength())
            {
                return false;
            }
            XYZ vect1 = thisVect.Normalize();
            XYZ vect2 = vec.Normalize();
            double dotVal = vect1.DotProduct(vect2);
            // Flipping one vector when the angle between them exceeds 90 degrees makes opposite
            // directions match. For (1,0,0) and (-2,0,0) the normalized vectors are (1,0,0) and
            // (-1,0,0), the dot product is -1, vect1 becomes (-1,0,0), and the result is true.
            if (dotVal < 0.0) vect1 *= -1;
            return vect1.IsAlmostEqualTo(vect2, tol);
        }

        // Search the stored settings data, find out the pnid class if family (revit or custom) is cahced in settings.
        public static bool IsFamilyCachedInSettings(Document doc, string famName, out string pnidClassName)
        {
            // pnidClassName is empty whenever the method returns false.
            pnidClassName = string.Empty;
            if(doc == null) { return false; }

            if (doc.IsFamilyDocument)
            {
                return false;
            }

            // Pipe accessory mappings are searched before mechanical ones, so a name present in
            // both returns the pipe accessory class. Within one map, the first matching key in
            // enumeration order wins.
            IDictionary<ElementId, string> mapDataPA = PnIDDataStorageUtils.GetObjectMappingData(doc, TabbedObjectMappingViewModel.MappingType.ePipeAccessory);

            foreach (var key in mapDataPA.Keys)
            {
                // Keys whose element no longer exists are skipped, and names are compared with
                // exact, case-sensitive string equality.
                Element eleInReference = doc.GetElement(key);
                if(eleInReference != null && eleInReference.Name == famName)
                {
                    pnidClassName = mapDataPA[key];
                    return true;
                }
            }

            IDictionary<ElementId, string> mapDataME = PnIDDataStorageUtils.GetObjectMappingData(doc, TabbedObjectMappingViewModel.MappingType.eMechanical);
            foreach (var key in mapDataME.Keys)
            {
                Element eleInReference = doc.GetElement(key);
                if (eleInReference != null && eleInReference.Name == famName)
                {
                    pnidClassName = mapDataME[key];
                    return true;
                }
            }
            return false;
        }

        public static void UpdateSettingsDataFromReloadFamily(Document doc, ElementId originalId, ElementId newId, string pnidClassName)
        {
            // Invalid ids, identical ids and family documents leave the mappings untouched;
            // originalId is used only in these checks.
            if(doc == null || originalId == ElementId.InvalidElementId || newId == ElementId.InvalidElementId || originalId == newId) { return; }

            if (doc.IsFamilyDocument)
            {
                return;
            }

            Family newFamily = doc.GetElement(newId) as Family;
            if (newFamily != null)
            {
                // Only families in the pipe accessory or mechanical equipment category are
                // handled. For those, the whole map is read, newId is added or overwritten, and
                // the map is written back. Other categories change nothing.
                if (newFamily.FamilyCategoryId == new ElementId(BuiltInCategory.OST_PipeAccessory))
                {
                    IDictionary<ElementId, string> mapDataPA = PnIDDataStorageUtils.GetObjectMappingData(doc, TabbedObjectMappingViewModel.MappingType.ePipeAccessory);
                    mapDataPA[newId] = pnidClassName;
                    PnIDDataStorageUtils.SetObjectMappingData(doc, TabbedObjectMappingViewModel.MappingType.ePipeAccessory, mapDataPA);
                }
                else if (newFamily.FamilyCategoryId == new ElementId(BuiltInCategory.OST_MechanicalEquipment))
                {
                    IDictionary<ElementId, string> mapDataME = PnIDDataStorageUtils.GetObjectMappingData(doc, TabbedObjectMappingViewModel.MappingType.eMechanical);
                    mapDataME[newId] = pnidClassName;
                    PnIDDataStorageUtils.SetObjectMappingData(doc, TabbedObjectMappingViewModel.MappingType.eMechanical, mapDataME);
                }
            }
        }

        public static void LaunchHelp(string productName, Guid helpPageGuid)
        {
            // For example, a German UI yields DEU and is kept, while a Spanish UI yields ESP and
            // falls back to ENU.
            string ref_lang = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
            // Supported help languages; any other UI language falls back to English.
            if ("ENU" != ref_lang
                && "CHS" != ref_lang
                && "DEU" != ref_lang
                && "FRA" != ref_lang
                && "JPN" != ref_lang
                && "KOR" != ref_lang
                && "RUS" != ref_lang)
            {
                ref_lang = "ENU";
            }

            string revitVersionString = GlobalInfo.s_UIApplication.Application.VersionNumber;

            string helpFileUrl = "https://help.autodesk.com/view/";

            // The page path joins the product name, the running Revit version number and the
            // language. The GUID is upper-cased and prefixed with GUID- as the query value.
            helpFileUrl += productName + "/" + revitVersionString + "/" + ref_lang +
                "/" + "?" + "guid=GUID-" + helpPageGuid.ToString().ToUpper();

            ContextualHelp contextHelp = new ContextualHelp(ContextualHelpType.Url, helpFileUrl);
            contextHelp.Launch();
        }

        public static void LaunchRevitHelp(string contextId)
        {
            // Revit resolves the context id itself, so no page address is built here.
            ContextualHelp contextHelp = new ContextualHelp(ContextualHelpType.ContextId, contextId);
            contextHelp.Launch();
        }
    }
}

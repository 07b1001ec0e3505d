/*
 * Pairs an analytical element with the one nearby element whose box solid covers the largest share
 * of its own, then records that pairing as a local association. Candidates come from the active
 * view and are limited to the categories the settings allow for the element's category;
 * AssistedAssociationHelper scores the overlap. A tie is reported through a posted failure. A
 * winner is associated, receives transferred parameters and is highlighted, and every other
 * outcome resets highlighting.
 */
using System;
using System.Collections.Generic;
using LightboxCore;
using LightboxCore.Model;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.LightboxDB;
using Autodesk.LightboxUI.AssistedAssociation;
using Reference = Autodesk.Revit.DB.Reference;

namespace Autodesk.LightboxUI
{
    public class AssistedAssociationActionMethods
    {
        private static AssistedAssociationSettings _settings = null; 
        /// <summary>
        /// Returns EXTERNAL_ERROR on every early exit, and SUCCESS only when the association was
        /// added. Bounding boxes are taken in the document's active view.
        /// </summary>
        public ErrorCode AddAssociationAccordingToRules(string localProjId, ElementId id, List<ActionParameter> actionParams)
        {
            ErrorCode ret = ErrorCode.EXTERNAL_ERROR;
            Document doc = RevitRepoStorageHelper.GetRevitDocument(localProjId);
            if (doc == null)
                return ret;

            Element element = doc.GetElement(id);
            if (element == null)
                return ret;

            BoundingBoxXYZ bbox = element.get_BoundingBox(doc.ActiveView);
            if (bbox == null || bbox.isEmpty())
                return ret;


            // Settings are read on each call from this document's units and this call's actionParams.
            _settings = new AssistedAssociationSettings(doc, actionParams);

            BuiltInCategory cat = element.Category.BuiltInCategory;
            // FilterCategories maps the element's category to the categories its partner may have;
            // an unmapped category or an empty set ends the call here.
            if (_settings.FilterCategories.Count == 0 || !_settings.FilterCategories.ContainsKey(cat))
                return ret;

            HashSet<BuiltInCategory> filteredCategories = _settings.FilterCategories[cat];
            if (filteredCategories.Count == 0)
                return ret;

            // find elements by bbox
            Outline ol = new Outline(bbox.Min, bbox.Max);
            // The collector keeps elements in the active view whose boxes intersect the outline
            // within the InflateBoundingBox tolerance, excluding the element itself.
            BoundingBoxIntersectsFilter filter = new BoundingBoxIntersectsFilter(ol, _settings.InflateBoundingBox);
            FilteredElementCollector collector = new FilteredElementCollector(doc, doc.ActiveView.Id);
            collector.Excluding(new List<ElementId>() { id }).WherePasses(filter);

            // filter only the required categories
            IList<Element> all = new List<Element>();
            foreach (Element e in collector)
            {
                if (!filteredCategories.Contains(e.Category.BuiltInCategory))
                    continue;

                all.Add(e);
            }

            if (all.Count == 0)
                return ret;

            // find the physical elelment that overlaps mostly with analytical element
            // work with solids
            Solid solid0 = AssistedAssociationHelper.CreateSolidFromBoundingBox(bbox, _settings.InflateBoundingBox);
            Tuple<Element, List<ElementId>> best = AssistedAssociationHelper.GetBestCanditate(doc.ActiveView, solid0, all, _settings);

            // More than one id means the top score was shared, so no partner is chosen and the
            // failure names the tied elements.
            if (best.Item2.Count > 1)
            {
                FailureMessage fm = new FailureMessage(RvtFailureMessages.AssistedAssociationElementsOverlapping);
                fm.SetFailingElements(best.Item2);
                doc.PostFailure(fm);

                return ret;
            }

            if (best.Item1 != null)
            {
                string physicalElementId = Utils.GetIdFor_LocalElement(best.Item1.Id);
                string analyticalElementId = Utils.GetIdFor_LocalElement(id);

                if (RevitAssociationsHelper.AddLocalAssociation(doc, analyticalElementId, physicalElementId))
                {
                    // When the element is not an AnalyticalElement, the cast gives null and no
                    // parameters are transferred.
                    AssistedAssociationHelper.TransferParameters(_settings, element as AnalyticalElement, best.Item1);

                    List<Reference> references = new List<Reference>()
                    {
                        new Reference(element), new Reference(best.Item1)
                    };
                    HighlightHelper.HighlightLocalElementWithSelectionColor(doc, references);

                    ret = LightboxCore.ErrorCode.SUCCESS;
                }
            }

            // Reached when adding the association failed or when no candidate beat the overlap
            // threshold.
            if (ret != LightboxCore.ErrorCode.SUCCESS)
            {
                HighlightHelper.ResetAllHighlightForElementsInDocument(doc); // Revert highlight to original
			}

            return ret;
        }
    }
}

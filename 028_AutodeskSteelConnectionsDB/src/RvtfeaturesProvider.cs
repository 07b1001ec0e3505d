/*
 * Reads the cut-related features of a Revit structural framing instance: the boundaries of
 * dependent openings, the start and end extensions, and the elements it is coped by. It then
 * reproduces them on an Advance Steel beam. The constructor captures everything up front.
 * TransferFeaturesToSteelElement later turns each feature into a multi-contour notch, a shortening
 * modifier or a cope pair, and posts a Revit warning for each. A private helper can collect
 * elements of a given type whose bounding boxes meet the instance's uncut solids.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.SteelConnectionsDB.Utils;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.Revit.DB;


namespace Autodesk.SteelConnectionsDB
{
    internal class RvtFeaturesProvider
    {
        #region Properties      
        private Revit.DB.CurveArrArray OpeningsContours { get; set; }
        private double StartShortening { get; set; }
        private double EndShortening { get; set; }
        private HashSet<ElementId> ElemsToCope { get; set; }
        #endregion

        /// <summary>
        /// Each reader first resets its property to an empty or zero value, so a null beam still
        /// leaves the provider usable, with no features.
        /// </summary>
        internal RvtFeaturesProvider(Autodesk.Revit.DB.FamilyInstance rvtBeam)
        {
            GetOpeningsContours(rvtBeam);
            GetShortenings(rvtBeam);
            this.GetElementsToCope(rvtBeam);
        }
        private void GetOriginalOrCurrentSolids(FamilyInstance famInstance, out IEnumerable<Solid> solids, bool getOriginal = false)
        {
            solids = new List<Solid>();
            if (famInstance == null)
                return;

            Options options = new Options();
            options.ComputeReferences = true;
            options.DetailLevel = ViewDetailLevel.Fine;
            options.IncludeNonVisibleObjects = true;

            // The non-short-circuit & evaluates HasModifiedGeometry even when getOriginal is
            // false. The original geometry is used only when the instance is both modified and
            // asked for it; otherwise the current, cut geometry is read. References are not
            // computed for the original geometry.
            if (famInstance.HasModifiedGeometry() & getOriginal)
            {
                options.ComputeReferences = false;
                GeometryElement origGeom = famInstance.GetOriginalGeometry(options);
                origGeom = origGeom.GetTransformed(famInstance.GetTotalTransform());
                solids = SteelModelUtilities.GetSolidsFromGeometryElem(origGeom);
            }
            else
            {
                GeometryElement geomElem = famInstance.get_Geometry(options);
                geomElem = geomElem.GetTransformed(famInstance.GetTotalTransform());
                solids = SteelModelUtilities.GetSolidsFromGeometryElem(geomElem);
            }
        }

        /// <summary>
        /// Returns nothing for an unmodified instance. Otherwise it tests the bounding box of each
        /// uncut solid against the document, keeps elements of type TResult other than the instance
        /// itself, and merges the results with Union, which drops repeats.
        /// </summary>
        private IEnumerable<Element> GetIntersectingElementsForFamilyInstance<TResult>(FamilyInstance famInstance) where TResult : Element
        {
            IEnumerable<Element> elements = new List<Element>();
            if (famInstance == null)
                return elements;
            if (famInstance.HasModifiedGeometry().Equals(false))
                return elements;
            IEnumerable<Solid> solids;
            this.GetOriginalOrCurrentSolids(famInstance, out solids, true);
            foreach (Solid solid in solids)
            {
                BoundingBoxXYZ bbox = solid.GetBoundingBox();
                Outline outline = new Outline(bbox.Transform.OfPoint(bbox.Min), bbox.Transform.OfPoint(bbox.Max));
                if (outline.IsEmpty == false)
                {
                    BoundingBoxIntersectsFilter filter = new BoundingBoxIntersectsFilter(outline);
                    var intersectingElements = new FilteredElementCollector(famInstance.Document).WherePasses(filter).OfType<TResult>().Where(
                            element => element.Id != famInstance.Id).ToList();
                    if (intersectingElements != null && intersectingElements.Any())
                        elements = elements.Union(intersectingElements);
                }
            }
            return elements;
        }
        #region Features
        private void GetOpeningsContours(FamilyInstance famInstance)
        {
            OpeningsContours = new CurveArrArray();
            // Openings are read only from instances whose geometry has been modified.
            if (famInstance == null || famInstance.HasModifiedGeometry().Equals(false))
                return;
            
            IList<ElementId> ids = famInstance.GetDependentElements(new ElementClassFilter(typeof(Opening)));
            if (ids != null && ids.Count > 0)
            {
                foreach(ElementId id in ids)
                {
                    Opening opening = famInstance.Document.GetElement(id) as Opening;
                    if (opening != null)
                    {
                        CurveArray curveArray = opening.BoundaryCurves;
                        if (curveArray != null && curveArray.IsEmpty == false)
                            OpeningsContours.Append(SortCurves(curveArray.ToList() as List<Curve>).ToCurveArray());
                    }
                }
            }
        }
        /// <summary>
        /// Chains curves greedily. Each step appends the first remaining curve whose start or end
        /// touches the end of the last sorted curve, reversed if needed. The input list is
        /// consumed. Curves that never connect are left out. Example: A(P0→P1), B(P2→P1), C(P2→P0)
        /// sorts to A, B reversed as P1→P2, then C.
        /// </summary>
        public static List<Curve> SortCurves(List<Curve> curves)
        {
            List<Curve> sorted = new List<Curve>();
            if (curves.Count == 0)
                return sorted;

            int remainingCount = curves.Count - 1;
            sorted.Add(curves.First());
            curves.RemoveAt(0);

            for (int i = 0; i < remainingCount; i++)
            {
                Curve last = sorted.Last();
                for (int j = 0; j < curves.Count; j++)
                {
                    Curve next = curves[j];
                    XYZ endPointOfLastCurve = last.GetEndPoint(1);
                    XYZ firstEndOfNextCurve = next.GetEndPoint(0);
                    XYZ secondEndOfNextCurve = next.GetEndPoint(1);

                    if (endPointOfLastCurve.IsAlmostEqualTo(firstEndOfNextCurve))
                    {
                        sorted.Add(next);
                        curves.RemoveAt(j);
                        break;
                    }
                    else if (endPointOfLastCurve.IsAlmostEqualTo(secondEndOfNextCurve))
                    {
                        sorted.Add(next.CreateReversed());
                        curves.RemoveAt(j);
                        break;
                    }
                }
            }
            return sorted;
        }

        /// <summary>
        /// Revit extensions are signed lengths in internal feet, and a positive value lengthens the
        /// beam. Negating them gives shortenings: a 0.5 ft extension becomes -0.5.
        /// </summary>
        private void GetShortenings(FamilyInstance famInstance)
        {
            StartShortening = 0.0;
            EndShortening = 0.0;
            if (famInstance == null)
                return;

            Parameter rvtParam = famInstance.get_Parameter(BuiltInParameter.INSTANCE_BEAM_START_EXTENSION_PARAM);
            if (rvtParam != null)
                StartShortening = rvtParam.AsDouble() * -1; //in extensions sign represents if growing or shortening it;
            rvtParam = famInstance.get_Parameter(BuiltInParameter.INSTANCE_BEAM_END_EXTENSION_PARAM);
            if (rvtParam != null)
                EndShortening = rvtParam.AsDouble() * -1; //in extensions sign represents if growing or shortening it;
        }

        private void GetElementsToCope(FamilyInstance famInstance)
        {
            ElemsToCope  = new HashSet<ElementId>();
            if (famInstance == null)
                return;

            // The coping ids are read from the instance and replace the empty set created above.
            ElemsToCope = famInstance.GetCopingIds().ToHashSet();
        }
        #endregion
        /// <summary>
        /// Each stored opening contour becomes a notch on the steel beam, and one warning is posted
        /// if there are any. Each nonzero end shortening becomes a shortening feature with its own
        /// warning. Every coping element adds a (coping element, beam) pair to the caller's list,
        /// plus a warning per pair.
        /// </summary>
        internal void TransferFeaturesToSteelElement(FamilyInstance rvtBeam, Beam asBeam, 
            ref List<System.Tuple<Autodesk.Revit.DB.ElementId, Autodesk.Revit.DB.ElementId>> elemsToCopeConn)
        {
            if (rvtBeam == null)
                return;

            var doc = rvtBeam.Document;
            //create openings as multi contour cuts
            foreach (CurveArray contour in OpeningsContours)
            {
                SteelModelCallback.CreateBeamMultiContourNotch(doc, contour, asBeam.GetUniqueId());
            }
            if (OpeningsContours != null && OpeningsContours.Size > 0)
                RvtExtWarnings.PostWarning(doc, rvtBeam.Id, RvtExtWarnings.ReplaceOpeningWithSteelContourCut);

            if (StartShortening != 0.0) //apply start shortening if any
            {
                // Converts feet to millimetres with 304.8. For example, -0.5 ft gives -152.4.
                Autodesk.AdvanceSteel.Modelling.BeamShortening shortening = new Autodesk.AdvanceSteel.Modelling.BeamShortening(Beam.eEnd.kStart, StartShortening * 304.8);
                asBeam.AddFeature(shortening);
                RvtExtWarnings.PostWarning(doc, rvtBeam.Id, RvtExtWarnings.ReplaceExtensionWithShorteningModifier);
            }
            if (EndShortening != 0.0) //apply end shortening if any
            {
                Autodesk.AdvanceSteel.Modelling.BeamShortening shortening = new Autodesk.AdvanceSteel.Modelling.BeamShortening(Beam.eEnd.kEnd, EndShortening * 304.8);
                asBeam.AddFeature(shortening);
                RvtExtWarnings.PostWarning(doc, rvtBeam.Id, RvtExtWarnings.ReplaceExtensionWithShorteningModifier);
            }
            foreach (var eid in this.ElemsToCope)
            {
                var tuple = new System.Tuple<Autodesk.Revit.DB.ElementId, Autodesk.Revit.DB.ElementId>(eid, rvtBeam.Id);
                elemsToCopeConn.Add(tuple);
                RvtExtWarnings.PostWarning(doc, rvtBeam.Id, RvtExtWarnings.ReplaceCopeWithSteelParamCut);
            }
        }
    }
}

/*
 * Geometry helpers for assisted association. Bounding boxes are turned into box solids, and one
 * element's solid is intersected with each candidate's to find which covers the largest share of
 * its volume. AlmostEqual supplies the relative tolerance used to detect flat boxes and tied
 * scores. TransferParameters then copies configured built-in parameter values from the chosen
 * physical element to the analytical one.
 */
using Autodesk.Revit.DB;
using Autodesk.LightboxUI.AssistedAssociation;
using System;
using System.Collections.Generic;

namespace Autodesk.LightboxUI
{
    internal static class AssistedAssociationHelper
    {
        /// <summary>
        /// Relative comparison: the allowed difference is tol times the sum of the magnitudes, and
        /// values whose magnitudes sum to less than tol count as equal. Example: 10 and 10.00005
        /// with tol 1e-5 allow a gap of about 0.0002, so they are equal; 0 and 0 are equal through
        /// the first test.
        /// </summary>
        internal static bool AlmostEqual(this double d1, double d2, double tol)
        {
            double largest = Math.Abs(d1) + Math.Abs(d2);
            if (largest < tol)
                return true;

            return Math.Abs(d1 - d2) <= largest * tol;
        }

        /// <summary>
        /// Returns null for a missing or empty box, or when any geometry call throws. tol serves
        /// both as the relative test for a flat side and as the absolute padding added on every
        /// side.
        /// </summary>
        internal static Solid CreateSolidFromBoundingBox(this BoundingBoxXYZ boundingBoxXYZ, double tol)
        {
            if (boundingBoxXYZ == null || boundingBoxXYZ.isEmpty())
                return null;

            // create solid from bounding box
            try
            {
                // A zero-thickness side cannot be extruded into a solid, so each flat axis is
                // first widened by tol. Example: with tol 0.1 and Min.X = Max.X = 0, Max.X becomes
                // 0.1, and padding then makes the X extent -0.1 to 0.2.
                XYZ min = boundingBoxXYZ.Min;
                XYZ max = boundingBoxXYZ.Max;
                BoundingBoxXYZ workBox = null;

                // if bounding box is flat
                if (AlmostEqual(boundingBoxXYZ.Min.X, boundingBoxXYZ.Max.X, tol))
                    max = new XYZ(max.X + tol, max.Y, max.Z);
                
                if (AlmostEqual(boundingBoxXYZ.Min.Y, boundingBoxXYZ.Max.Y, tol))
                    max = new XYZ(max.X, max.Y + tol, max.Z);

                if (AlmostEqual(boundingBoxXYZ.Min.Z, boundingBoxXYZ.Max.Z, tol))
                    max = new XYZ(max.X, max.Y, max.Z + tol);
                
                // increase bbox size
                workBox = new BoundingBoxXYZ()
                {
                    Min = new XYZ(min.X - tol, min.Y - tol, min.Z - tol),
                    Max = new XYZ(max.X + tol, max.Y + tol, max.Z + tol)
                };

                // The four bottom corners of the padded box form a closed rectangle, which is
                // extruded upward by the box height.
                XYZ p1 = new XYZ(workBox.Min.X, workBox.Min.Y, workBox.Min.Z);
                XYZ p2 = new XYZ(workBox.Max.X, workBox.Min.Y, workBox.Min.Z);
                XYZ p3 = new XYZ(workBox.Max.X, workBox.Max.Y, workBox.Min.Z);
                XYZ p4 = new XYZ(workBox.Min.X, workBox.Max.Y, workBox.Min.Z);

                Line line0 = Line.CreateBound(p1, p2);
                Line line1 = Line.CreateBound(p2, p3);
                Line line2 = Line.CreateBound(p3, p4);
                Line line3 = Line.CreateBound(p4, p1);

                CurveLoop curveLoop = new CurveLoop();
                curveLoop.Append(line0);
                curveLoop.Append(line1);
                curveLoop.Append(line2);
                curveLoop.Append(line3);

                List<CurveLoop> curveLoops = new List<CurveLoop>();
                curveLoops.Add(curveLoop);

                double height = workBox.Max.Z - workBox.Min.Z;

                Solid solid0 = GeometryCreationUtilities.CreateExtrusionGeometry(curveLoops, XYZ.BasisZ, height);

                if (solid0 is Solid)
                    return SolidUtils.CreateTransformed(solid0 as Solid, workBox.Transform);
            }
            catch (Exception) {}

            return null;
        }

        /// <summary>
        /// Scores each candidate by the percentage of solid0's volume that its box solid overlaps,
        /// and keeps the highest score at or above settings.OverlappingPercentage. Candidates with
        /// no solid, zero volume or a failing boolean operation are skipped. Item2 collects the ids
        /// that tied with the best score and is cleared when a strictly higher score appears.
        /// </summary>
        internal static Tuple<Element, List<ElementId>> GetBestCanditate(View view, Solid solid0, IList<Element> elements, AssistedAssociationSettings settings)
        {
            double bestOverlappingPercentage = settings.OverlappingPercentage;
            Element ret = null;
            List<ElementId> equalOverlappings = new List<ElementId>();
            
            if (solid0 == null || AlmostEqual(solid0.Volume, 0, 1e-5))
                return new Tuple<Element, List<ElementId>>(ret, equalOverlappings);

            foreach (Element element in elements)
            {
                BoundingBoxXYZ bbox = element.get_BoundingBox(view);
                Solid solid1 = CreateSolidFromBoundingBox(bbox, settings.InflateBoundingBox);
                
                if (solid1 == null || solid1.Volume <= 0)
                    continue;

                try
                {
                    Solid overlapSolid = BooleanOperationsUtils.ExecuteBooleanOperation(solid0, solid1, BooleanOperationsType.Intersect);
                    if (overlapSolid != null)
                    {
                        double t = overlapSolid.Volume / solid0.Volume * 100;

                        // A score within a relative 1e-5 of the current best counts as a tie: both
                        // ids are recorded and the later element becomes the best. Example: with
                        // threshold 50, A at 60 and B at 60 give Item2 [B, A]; a later C at 70
                        // clears it. A first score equal to the threshold records only that one
                        // id.
                        if (AlmostEqual(t, bestOverlappingPercentage, 1e-5))
                        {
                            equalOverlappings.Add(element.Id);
                            if (ret != null)
                                equalOverlappings.Add(ret.Id);
                            
                            bestOverlappingPercentage = t;
                            ret = element;
                        }
                        else
                        if (t > bestOverlappingPercentage)
                        {
                            equalOverlappings.Clear();
                            bestOverlappingPercentage = t;
                            ret = element;
                        }
                    }
                }
                catch (Exception)
                { }
            }

            return new Tuple<Element, List<ElementId>>(ret, equalOverlappings);
        }

        /// <summary>
        /// Runs only when transfer is enabled and the analytical element's category has a parameter
        /// set; a value the physical element yields as null is not written.
        /// </summary>
        internal static void TransferParameters(AssistedAssociationSettings settings, AnalyticalElement analyticalElem, Element physicalElement)
        {
            if (analyticalElem == null || physicalElement == null)
                return;

            if (!settings.EnableTransferParameters || !settings.TransferParameters.ContainsKey(analyticalElem.Category.BuiltInCategory))
                return;

            HashSet<BuiltInParameter> parameters = settings.TransferParameters[analyticalElem.Category.BuiltInCategory];

            foreach (BuiltInParameter bip in parameters)
            {
                object val = AssistedAssociationTransferParameters.Instance.GetParameterValue(physicalElement, bip);
                if(val != null)
                    AssistedAssociationTransferParameters.Instance.SetParameterValue(analyticalElem, bip, val);
            }
        }
    }
}

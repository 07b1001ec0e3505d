/*
 * Turns a sweep solid description into a Revit sweep in the current family document. DrawSolid
 * converts the band contour, the cross-section, and the path contour to Revit curves under the
 * same optional transform. It then passes them to DrawSweepFromContour and raises one generation
 * step. The sweep's sketch plane comes from the path contour. Holes become voids combined with the
 * parent's element, while solids are stored on the description's Element.
 */
using System.Linq;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using REX.Common.Geometry;
using REX.Common.Revit.Geometry;

namespace REX.Common.Revit.Steel.Connections
{
    public class REXSweepFactory : REXElementFactory
    {
        public REXSweepFactory(ExternalCommandData cm, REXFamilyFactory parent) : base(cm, parent)
        { }

        public override void DrawSolid(REXSolid solid, TransformDbl transform)
        {
            // A solid that is not a REXSweep is skipped: nothing is drawn and no step is raised.
            REXSweep extr = solid as REXSweep;
            if (extr != null)
            {
                // Both contours use the same transform, so the cross-section and the path keep
                // their relative placement.
                CurveArray prof = GetCurveArray(extr.GetContour(ESweepElem.band), transform);
                CurveArray path = GetCurveArray(extr.GetContour(ESweepElem.path), transform);
                DrawSweepFromContour(extr, prof, path, transform);
                Step();
            }
        }

        public void DrawSolid(REXSolid solid, TransformRvt transform)
        {
            TransformDbl trans = null;
            // A null Revit transform becomes a null TransformDbl, leaving coordinates as given.
            if (transform != null) trans = transform.GetTransformDbl();
            DrawSolid(solid, trans);
        }

        protected Sweep DrawSweepFromContour(REXSweep bl, CurveArray profile, CurveArray path, TransformDbl transform)
        {
            REXContour contour = bl.GetContour(ESweepElem.path);
            if (contour != null)
            {
                // The sketch plane uses the path contour's transformed normal and location, so it
                // holds the path curves rather than the cross-section.
                XYZ n = GetXYZ(GetGlobalPoint(contour.Normal, transform, true));
                XYZ origin = GetXYZ(GetGlobalPoint(contour.Location, transform, false));

                Plane geomPlane = Plane.CreateByNormalAndOrigin(n, origin);
                SketchPlane skPlaneX0 = SketchPlane.Create(FamilyDocument, geomPlane);

                CurveArrArray curveLoop = new CurveArrArray();
                curveLoop.Append(profile);

                // The profile curves are wrapped into a curve-loops profile, the form NewSweep
                // takes. A null result skips creation and the method returns null.
                var newCurveLoop = CommandData.Application.Application.Create.NewCurveLoopsProfile(curveLoop);
                if (newCurveLoop != null)
                {
                    try
                    {
                        // For a hole, a sweep is created only if the parent exists and its Element
                        // is combinable. Otherwise null is returned.
                        if (bl.Hole)
                        {
                            if (bl.Parent != null)
                            {
                                CombinableElement baseVol = bl.Parent.Element as CombinableElement;
                                if (baseVol != null)
                                {
                                    // Profile index 0 with ProfilePlaneLocation.Start places the
                                    // cross-section at the start of the first path curve. The
                                    // first argument false makes the sweep a void.
                                    Sweep fm5 = FamilyDocument.FamilyCreate.NewSweep(false, path, skPlaneX0, newCurveLoop, 0, ProfilePlaneLocation.Start);
                                    if (bl.Material != "" && !bl.Hole)
                                    {
                                        SetMaterial2Element(fm5, bl.Material);
                                    }
                                    CombinableElementArray exc = new CombinableElementArray();
                                    exc.Append(baseVol);
                                    exc.Append(fm5);
                                    // The combination replaces the parent's Element, so a further
                                    // hole under the same parent is combined with this result.
                                    GeomCombination combo = FamilyDocument.CombineElements(exc);
                                    bl.Parent.Element = combo;
                                    return fm5;
                                }
                            }
                        }
                        else
                        {
                            Sweep fm5 = FamilyDocument.FamilyCreate.NewSweep(true, path, skPlaneX0, newCurveLoop, 0, ProfilePlaneLocation.Start);
                            if (bl.Material != "" && !bl.Hole)
                            {
                                SetMaterial2Element(fm5, bl.Material);
                            }
                            // The solid sweep is stored on its description, which is where hole
                            // descriptions find it through their Parent.
                            bl.Element = fm5;
                            return fm5;
                        }
                    }
                    catch 
                    {
                    }
                }
            }
            // Null results from a missing path contour, a null curve-loops profile, a hole without
            // a combinable parent element, or an exception thrown during creation or combination.
            return null;
        }
    }
}

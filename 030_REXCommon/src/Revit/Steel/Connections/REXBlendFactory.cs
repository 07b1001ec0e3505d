/*
 * Turns a blend solid description into a Revit blend form in the current family document.
 * DrawSolid converts the top and bottom contours to Revit curves under the optional transform,
 * hands both to DrawBlendFromContour, then raises one generation step. A solid blend is stored on
 * the description's Element. A hole is created as a void and merged with its parent's element, and
 * the parent's Element then becomes the resulting combination.
 */
using System;
using System.Linq;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using REX.Common.Geometry;
using REX.Common.Revit.Geometry;

namespace REX.Common.Revit.Steel.Connections
{
    public class REXBlendFactory : REXElementFactory
    {
        public REXBlendFactory(ExternalCommandData cm, REXFamilyFactory parent) : base(cm, parent)
        { }

        public override void DrawSolid(REXSolid solid, TransformDbl transform)
        {
            // A solid that is not a REXBlend is skipped: nothing is drawn and no step is raised.
            REXBlend extr = solid as REXBlend;
            if (extr != null)
            {
                // Both contours go through the same transform, so top and bottom keep their
                // relative placement. A missing contour yields an empty curve array rather than
                // null.
                CurveArray prof_a = GetCurveArray(extr.GetContour(ESectionPosition.top), transform);
                CurveArray prof_b = GetCurveArray(extr.GetContour(ESectionPosition.bottom), transform);
                DrawBlendFromContour(extr, prof_a, prof_b, transform);
                Step();
            }
        }

        /// <summary>
        /// A null Revit transform becomes a null TransformDbl, which leaves all coordinates as
        /// given in the contours.
        /// </summary>
        public void DrawSolid(REXSolid solid, TransformRvt transform)
        {
            TransformDbl trans = null;
            if (transform != null) trans = transform.GetTransformDbl();
            DrawSolid(solid, trans);
        }

        protected Blend DrawBlendFromContour(REXBlend bl, CurveArray ca1, CurveArray ca2, TransformDbl transform)
        {
            REXContour profile = bl.GetContour(ESectionPosition.top);
            if (profile != null)
            {
                // The normal is transformed as a vector and the location as a point, so the sketch
                // plane follows the same placement as the profile curves.
                XYZ n = GetXYZ(GetGlobalPoint(profile.Normal, transform, true));
                XYZ origin = GetXYZ(GetGlobalPoint(profile.Location, transform, false));


                Plane geomPlane = Plane.CreateByNormalAndOrigin(n, origin);
                SketchPlane skPlaneBase = SketchPlane.Create(FamilyDocument, geomPlane);
                if (ca1 != null)
                {
                    try
                    {
                        CurveArrArray ca1Arr = new CurveArrArray();
                        ca1Arr.Append(ca1);
                        // For a hole, a blend is created only if the description has a parent
                        // whose Element is combinable. Otherwise no blend is made and the method
                        // falls through to return null.
                        if (bl.Hole)
                        {
                            if (bl.Parent != null)
                            {
                                CombinableElement baseVol = bl.Parent.Element as CombinableElement;
                                if (baseVol != null)
                                {
                                    // The first argument false makes this blend a void, which cuts
                                    // material only once it is combined with the parent's element
                                    // below.
                                    Blend fm5 = FamilyDocument.FamilyCreate.NewBlend(false, ca2, ca1, skPlaneBase);
                                    if (bl.Material != "" && !bl.Hole)
                                    {
                                        SetMaterial2Element(fm5, bl.Material);
                                    }
                                    CombinableElementArray exc = new CombinableElementArray();
                                    exc.Append(baseVol);
                                    exc.Append(fm5);
                                    // The combination replaces the parent's Element, so a later
                                    // hole under the same parent is combined with this result
                                    // instead of the original form.
                                    GeomCombination combo = FamilyDocument.CombineElements(exc);
                                    bl.Parent.Element = combo;
                                    return fm5;
                                }
                            }
                        }
                        else
                        {
                            // The solid blend is stored on its description, which is where hole
                            // descriptions look for it through their Parent.
                            Blend fm5 = FamilyDocument.FamilyCreate.NewBlend(true, ca2, ca1, skPlaneBase);
                            if (bl.Material != "" && !bl.Hole)
                            {
                                SetMaterial2Element(fm5, bl.Material);
                            }
                            bl.Element = fm5;
                            return fm5;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // Null results from a missing top contour, a null first curve array, a hole without a
            // combinable parent element, or an exception thrown while Revit creates or combines
            // the form.
            return null;
        }
    }

}

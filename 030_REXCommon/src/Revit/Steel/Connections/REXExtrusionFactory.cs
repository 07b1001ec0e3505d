/*
 * Turns an extrusion solid description into a Revit extrusion in the current family document.
 * DrawSolid converts the description's single contour to Revit curves under the optional
 * transform, hands them to DrawExtrusionFromContour, and raises one generation step. The extrusion
 * is built on a sketch plane through the contour's transformed location and normal and extends by
 * the description's thickness. Holes become voids combined with the parent's element, while solids
 * are stored on the description's Element.
 */
using System;
using System.Linq;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using REX.Common.Geometry;
using REX.Common.Revit.Geometry;

namespace REX.Common.Revit.Steel.Connections
{
    public class REXExtrusionFactory : REXElementFactory
    {
        public REXExtrusionFactory(ExternalCommandData cm, REXFamilyFactory parent) : base(cm, parent)
        { }


        public override void DrawSolid(REXSolid solid, TransformDbl transform)
        {
            // A solid that is not a REXExtrusion is skipped: nothing is drawn and no step is
            // raised.
            REXExtrusion extr = solid as REXExtrusion;
            if (extr != null)
            {
                CurveArray prof = GetCurveArray(extr.GetContour(), transform);
                DrawExtrusionFromContour(extr, prof, transform);
                Step();
            }
        }

        public void DrawSolid(REXSolid solid, TransformRvt transform)
        {
            TransformDbl trans = null;
            // A null Revit transform becomes a null TransformDbl, so coordinates stay as given in
            // the contour.
            if (transform != null) trans = transform.GetTransformDbl();
            DrawSolid(solid, trans);
        }

        protected Extrusion DrawExtrusionFromContour(REXExtrusion ext, CurveArray ca1, TransformDbl transform)
        {
            REXContour profile = ext.GetContour();
            if (profile != null)
            {
                // The normal is transformed as a vector and the location as a point, the same way
                // the profile curves were placed.
                XYZ n = GetXYZ(GetGlobalPoint(profile.Normal, transform, true));
                XYZ origin = GetXYZ(GetGlobalPoint(profile.Location, transform, false));

                Plane geomPlane = Plane.CreateByNormalAndOrigin(n, origin);
                SketchPlane skPlaneX0 = SketchPlane.Create(FamilyDocument, geomPlane);
                if (ca1 != null)
                {
                    try
                    {
                        CurveArrArray ca1Arr = new CurveArrArray();
                        ca1Arr.Append(ca1);
                        // For a hole, an extrusion is created only if the parent exists and its
                        // Element is combinable. Otherwise null is returned.
                        if (ext.Hole)
                        {
                            if (ext.Parent != null)
                            {
                                CombinableElement extBase = ext.Parent.Element as CombinableElement;
                                if (extBase != null)
                                {
                                    // The profile is extruded from the sketch plane to a distance
                                    // of Thickness; for example, Thickness 0.05 gives a form 0.05
                                    // deep. The first argument false makes it a void.
                                    Extrusion fm5 = FamilyDocument.FamilyCreate.NewExtrusion(false, ca1Arr, skPlaneX0, ext.Thickness);
                                    if (ext.Material != "" && !ext.Hole)
                                    {
                                        SetMaterial2Element(fm5, ext.Material);
                                    }
                                    CombinableElementArray exc = new CombinableElementArray();
                                    exc.Append(extBase);
                                    exc.Append(fm5);
                                    // The combination replaces the parent's Element, so a further
                                    // hole under the same parent is combined with this result.
                                    GeomCombination combo = FamilyDocument.CombineElements(exc);
                                    ext.Parent.Element = combo;
                                    return fm5;
                                }
                            }
                        }
                        else
                        {
                            Extrusion fm5 = FamilyDocument.FamilyCreate.NewExtrusion(true, ca1Arr, skPlaneX0, ext.Thickness);
                            if (ext.Material != "" && !ext.Hole)
                            {
                                SetMaterial2Element(fm5, ext.Material);
                            }
                            // The solid extrusion is stored on its description, which is where
                            // hole descriptions find it through their Parent.
                            ext.Element = fm5;
                            return fm5;
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            // Null results from a missing contour, a null curve array, a hole without a combinable
            // parent element, or an exception thrown during creation or combination.
            return null;
        }
    }
}

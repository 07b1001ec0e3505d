/*
 * Base for the factories that turn solid descriptions into Revit family forms. It converts contour
 * geometry into Revit curves and applies an optional placement transform to points and vectors. It
 * also binds an element's material parameter to a family material parameter, which it finds or
 * adds by name, and exposes a step event that subclasses raise after each solid. The family
 * document is read through the owning REXFamilyFactory on every access, so that parent must hold a
 * document before any drawing method runs.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using REX.Common.Revit.Geometry;
using REX.Common.Geometry;

namespace REX.Common.Revit.Steel.Connections
{
    public abstract class REXElementFactory
    {
        public delegate void GenerationStep();

        protected ExternalCommandData CommandData;
        private REXFamilyFactory Parent;

        /// <summary>
        /// Subclasses pass this transform on to GetCurveArray and GetGlobalPoint. A null transform
        /// leaves every coordinate as the contour gives it.
        /// </summary>
        public abstract void DrawSolid(REXSolid solid, TransformDbl transform);
        /// <summary>
        /// Not cached: each access asks the parent, so it reflects whichever document the parent
        /// holds at that moment, which is null after the parent closes it.
        /// </summary>
        protected Document FamilyDocument
        {
            get
            {
                return Parent.GetFamilyDocument();
            }
        }

        public event GenerationStep EventGenerationStep;

        public REXElementFactory(ExternalCommandData cm, REXFamilyFactory parent)
        {
            this.CommandData = cm;
            this.Parent = parent;
        }

        /// <summary>
        /// Associates a material to the element ( <see cref="Element.Parameters"/>, especially the "Material" Parameter ).
        /// The <paramref name="matType"/> is the name of the material family parameter
        /// </summary>
        protected void SetMaterial2Element(Element el, string matType)
        {
            // Elements without a parameter of material-reference type are left unchanged.
            Parameter mat = GetMaterialParam(el);
            if (mat != null)
            {
                FamilyParameter fpMat = GetMaterialTypeParam(matType);
                // A missing family parameter is added under the given name. Later elements with
                // the same material name then find it and share that one family parameter.
                if (fpMat == null && matType != null)
                {
                    fpMat = AddMaterialTypeParam(matType);
                }
                if (fpMat != null)
                {
                    FamilyDocument.FamilyManager.CurrentType.AsElementId(fpMat);
                    // Binds the element's material parameter to the family parameter, so the
                    // material is then driven from the family parameter.
                    FamilyDocument.FamilyManager.AssociateElementParameterToFamilyParameter(mat, fpMat);
                }
            }
        }

        /// <summary>
        /// Gets the material parameter of the <see cref="Element"/>. This is got via the <see cref="Parameter"/> - loop
        /// </summary>
        /// <returns><see cref="Parameter"/> of material</returns>
        protected Parameter GetMaterialParam(Element el)
        {
            if (el == null) return null;
            // Returns the first parameter whose data type is a material reference, in the order
            // the element lists its parameters. A null element gives null.
            foreach (Parameter param in el.Parameters)
            {
                if (param.Definition.GetDataType() == SpecTypeId.Reference.Material)
                {
                    return param;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the material family parameter with the given name. This is got via the <see cref="FamilyParameter"/> - loop
        /// </summary>
        /// <returns><see cref="FamilyParameter"/> of material</returns>
        protected FamilyParameter GetMaterialTypeParam(string matType)
        {
            foreach (FamilyParameter param in FamilyDocument.FamilyManager.Parameters)
            {
                // A family parameter is returned only if both its data type is a material
                // reference and its name equals matType exactly.
                if (param.Definition.GetDataType() == SpecTypeId.Reference.Material)
                {
                    if (param.Definition.Name == matType)
                    {
                        return param;
                    }
                }
            }
            return null;
        }

        protected FamilyParameter AddMaterialTypeParam(string matType)
        {
            // The final true makes it an instance parameter. It is grouped under Materials and has
            // the material-reference data type.
            return FamilyDocument.FamilyManager.AddParameter(matType, GroupTypeId.Materials, SpecTypeId.Reference.Material, true);
        }

        protected void Step()
        {
            // Subclasses call this once per drawn solid. With no subscribers nothing happens.
            if (EventGenerationStep != null)
                EventGenerationStep();
        }

        #region REXGeometry to Revit Conversion

        /// <summary>
        /// Converts the contour into Revit curves, applying the given transform.
        /// </summary>
        /// <param name="cont_desc">Contour description. This includes the real geometry as parts</param>
        /// <returns><see cref="CurveArray"/> of the Lines/Curves of the contour</returns>
        protected CurveArray GetCurveArray(REXContour cont_desc, TransformDbl transform)
        {
            // A null contour gives an empty array rather than null.
            CurveArray profile = new CurveArray();
            if (cont_desc != null)
            {
                foreach (ContourElem contElem in cont_desc.ElemList)
                {
                    // Contour elements of other types, or whose cast to the matching class fails,
                    // are skipped and contribute no curve.
                    switch (contElem.ElemType)
                    {
                        case EContElemType.Line:
                            var line = contElem as ContourLine;
                            if (line != null)
                            {
                                // Points are first resolved to the contour's global coordinates
                                // and only then passed through the placement transform.
                                REXxyz start = cont_desc.GetGlobalPoint(line.Start);
                                REXxyz end = cont_desc.GetGlobalPoint(line.End);

                                start = GetGlobalPoint(start, transform, false);
                                end = GetGlobalPoint(end, transform, false);

                                XYZ _start = GetXYZ(start);
                                XYZ _end = GetXYZ(end);
                                Line contourLine = Line.CreateBound(_start, _end);

                                profile.Append(contourLine);
                            }
                            break;
                        // Arch elements become three-point arcs through the start, the end and the
                        // given point on the arc.
                        case EContElemType.Arch:
                            var arc = contElem as ContourArc;
                            if (arc != null)
                            {
                                REXxyz start = cont_desc.GetGlobalPoint(arc.Start);
                                REXxyz end = cont_desc.GetGlobalPoint(arc.End);
                                REXxyz pOnArc = cont_desc.GetGlobalPoint(arc.PointOnArc);
                            
                                start = GetGlobalPoint(start, transform, false);
                                end = GetGlobalPoint(end, transform, false);
                                pOnArc = GetGlobalPoint(pOnArc, transform, false);
                            
                                XYZ _start = GetXYZ(start);
                                XYZ _end = GetXYZ(end);
                                XYZ _pOnArc = GetXYZ(pOnArc);
                                Arc created = Arc.Create(_start, _end, _pOnArc);

                                profile.Append(created);
                            }
                            break;
                        case EContElemType.Circle:
                            var circle = contElem as ContourCircle;
                            if (circle != null)
                            {
                                // For circles, Start serves as the centre. For example, R = 0.5
                                // gives a closed circle of radius 0.5 around Start.
                                REXxyz start = cont_desc.GetGlobalPoint(circle.Start);
                                start = GetGlobalPoint(start, transform, false);

                                XYZ origin = GetXYZ(start);
                            
                                // The circle's plane comes from the contour normal, transformed as
                                // a vector and normalised. Any in-plane basis from
                                // GetAnyTransformOfPlane serves as the ellipse axes, because both
                                // radii are equal.
                                REXxyz n = cont_desc.Normal;
                                n = GetGlobalPoint(n, transform, true);
                                XYZ normal = REXGeometryRvt.GetUnitVector(GetXYZ(n));

                                TransformRvt _trans = REXGeometryRvt.GetAnyTransformOfPlane(origin, normal);

                                // A parameter range from 0 to 2π makes the ellipse a full closed
                                // curve.
                                Curve _cir = Ellipse.CreateCurve(origin, circle.R, circle.R, _trans.BasisX, _trans.BasisY, 0, 2 * System.Math.PI);
                                profile.Append(_cir);
                            }
                            break;
                    }
                }
            }
            return profile;
        }

        /// <summary>
        /// Gets the Revit ( DB ) XYZ-Object from a given REXxyz - Object
        /// </summary>
        /// <param name="pt"><see cref="REXxyz"/> source</param>
        /// <returns><see cref="XYZ"/>XYZ - target</returns>
        protected XYZ GetXYZ(REXxyz pt)
        {
            // Coordinates are copied without any scaling, so contour values go to Revit unchanged
            // as internal units.
            double x, y, z;
            x = pt.x;
            y = pt.y;
            z = pt.z;
            return new XYZ(x, y, z);
        }

        /// <summary>
        /// Gets the global point.
        /// </summary>
        /// <returns>if transform is null return the given pt.</returns>
        protected REXxyz GetGlobalPoint(REXxyz pt, TransformDbl transform, bool isVector)
        {
            // With no transform, the input object itself is returned rather than a new one.
            if (transform == null) return pt;
            double[] res;
            // Callers pass normals with isVector true so they are transformed as directions.
            // Locations and curve points use the point transform.
            if (isVector) res = REXGeometry.TransformVector2Global(pt.getDblArray(), transform);
            else res = REXGeometry.TransformSinglePt2Global(pt.getDblArray(), transform);
            return new REXxyz(res);
        }
        #endregion
    }
}

// Stand-in for host API geometry members the route analysis library reads (Autodesk.Revit.DB.Plane.Project,
// Curve.Intersect with IntersectionResultArray and SetComparisonResult, UV.DistanceTo,
// Level.ProjectElevation, Parameter.AsElementId, the view's phase and level parameters).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Autodesk.Revit.DB
{
    public enum SetComparisonResult { Disjoint = 2, Overlap = 4, Subset = 8, Superset = 16, Equal = 64 }

    public partial class IntersectionResultArray : IEnumerable
    {
        private readonly List<IntersectionResult> m_items = new List<IntersectionResult>();
        public int Size => m_items.Count;
        public IntersectionResult this[int index] => m_items[index];
        public void Append(IntersectionResult item) => m_items.Add(item);
        public IEnumerator GetEnumerator() => m_items.GetEnumerator();
    }

    public partial class UV
    {
        public double DistanceTo(UV source) => Math.Sqrt((U - source.U) * (U - source.U) + (V - source.V) * (V - source.V));
    }

    public partial class Plane
    {
        /// <summary>The point's coordinates in the plane (along XVec and YVec from the origin) and its distance from the plane.</summary>
        public void Project(XYZ point, out UV uv, out double distance)
        {
            XYZ d = point - Origin;
            uv = new UV(d.DotProduct(XVec), d.DotProduct(YVec));
            distance = Math.Abs(d.DotProduct(Normal));
        }
    }

    public partial class Curve
    {
        /// <summary>Where two lines meet: Overlap with the point when they cross, Equal when they are the same line, else Disjoint.</summary>
        public SetComparisonResult Intersect(Curve curve, out IntersectionResultArray resultArray)
        {
            resultArray = new IntersectionResultArray();
            if (!(this is Line) || !(curve is Line))
                throw new Exceptions.InvalidOperationException("The stand-in intersects lines only.");
            XYZ p = GetEndPoint(0), q = curve.GetEndPoint(0);
            XYZ u = GetEndPoint(1) - p, v = curve.GetEndPoint(1) - q, w = p - q;
            double a = u.DotProduct(u), b = u.DotProduct(v), c = v.DotProduct(v), d = u.DotProduct(w), e = v.DotProduct(w);
            double den = a * c - b * b;
            const double tol = 1e-9;
            if (Math.Abs(den) < tol * tol)
            {
                bool collinear = u.CrossProduct(w).GetLength() < tol;
                if (collinear && (p.IsAlmostEqualTo(q) && GetEndPoint(1).IsAlmostEqualTo(curve.GetEndPoint(1)) || p.IsAlmostEqualTo(curve.GetEndPoint(1)) && GetEndPoint(1).IsAlmostEqualTo(q)))
                    return SetComparisonResult.Equal;
                return SetComparisonResult.Disjoint;
            }
            double s = (b * e - c * d) / den, t = (a * e - b * d) / den;
            if (s < -tol || s > 1 + tol || t < -tol || t > 1 + tol) return SetComparisonResult.Disjoint;
            XYZ onThis = p + u * s, onOther = q + v * t;
            if (onThis.DistanceTo(onOther) > tol) return SetComparisonResult.Disjoint;
            resultArray.Append(new IntersectionResult { XYZPoint = onThis, Distance = 0 });
            return SetComparisonResult.Overlap;
        }
    }

    public partial class Level
    {
        /// <summary>The elevation above the project's origin; the stand-in's project base point is the origin.</summary>
        public double ProjectElevation => Elevation;
    }

    public partial class Parameter
    {
        public ElementId AsElementId() => long.TryParse(m_get(), NumberStyles.Integer, CultureInfo.InvariantCulture, out long id) ? new ElementId(id) : ElementId.InvalidElementId;
    }

    public partial class View
    {
        /// <summary>The view's phase (parameter "Phase", an element id) and its level.</summary>
        internal override Parameter GetBuiltInParameter(BuiltInParameter parameterId)
        {
            if (parameterId == BuiltInParameter.VIEW_PHASE) return Parameter.Stored(this, "Phase", parameterId);
            if (parameterId == BuiltInParameter.VIEW_ASSOCIATED_LEVEL)
                return Parameter.Computed(this, parameterId, () => LevelId.Value.ToString(CultureInfo.InvariantCulture));
            if (parameterId == BuiltInParameter.PLAN_VIEW_LEVEL)  // 024: the level's name, for a view of a level
                return GenLevel == null ? null : Parameter.Computed(this, parameterId, () => GenLevel.Name);
            return base.GetBuiltInParameter(parameterId);
        }
    }
}

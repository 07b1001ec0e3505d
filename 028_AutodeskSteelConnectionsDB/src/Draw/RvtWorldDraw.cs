/*
 * Adapts AutoCAD's WorldDraw interface so that a drawable drawing itself produces Revit geometry.
 * Every geometry call lands in one RvtWorldGeometry, which collects the results, and RvtGeometry
 * hands them back once drawing is done. A scale factor given at construction becomes the first
 * model transform, applied after any transform the drawable pushes later.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;

namespace Autodesk.SteelConnectionsDB.Draw
{
    internal class RvtWorldDraw : WorldDraw
    {
        private RvtWorldGeometry _wg;
        private RvtContext _ctx;
        private RvtSubEntityTraits _traits = new RvtSubEntityTraits();

        public RvtWorldDraw(Database db, double dFactor)
        {
            _ctx = new RvtContext(db);
            _wg = new RvtWorldGeometry(this);
            // Factors within 0.00001 of 1 push nothing, so points pass through unchanged. A factor
            // of 0.5 pushes a scaling about the origin that halves every coordinate and every
            // circle and arc radius.
            if(Math.Abs(1.0 - dFactor) > 0.00001)
            {
                Matrix3d m = Matrix3d.Scaling(dFactor, Point3d.Origin);
                ((Geometry)_wg).PushModelTransform(m);
            }
        }

        /// <summary>
        /// Reading this builds the shells from all faces and meshes gathered so far, so read it
        /// only after the drawable has finished drawing.
        /// </summary>
        public List<GeometryObject> RvtGeometry
        {
            get
            {
                return _wg.GetGeometry();
            }
        }

        public override Context Context
        {
            get
            {
                return _ctx;
            }
        }

        public override WorldGeometry Geometry
        {
            get
            {
                return _wg;
            }
        }

        public override bool IsDragging
        {
            get
            {
                return false;
            }
        }

        public override int NumberOfIsolines
        {
            get
            {
                return 8;
            }
        }

        public override Geometry RawGeometry
        {
            get
            {
                return _wg;
            }
        }

        public override bool RegenAbort
        {
            get
            {
                return false;
            }
        }

        public override RegenType RegenType
        {
            get
            {
                return RegenType.RenderCommand;
            }
        }

        public override SubEntityTraits SubEntityTraits
        {
            get
            {
                return _traits;
            }
        }

        public override double Deviation(DeviationType deviationType, Point3d pointOnCurve)
        {
            return 1.0; //return 1.0 as Revit deviation
        }
    }
}

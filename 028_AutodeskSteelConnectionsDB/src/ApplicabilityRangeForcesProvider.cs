/*
 * Reads up to twelve end forces and moments for a beam from a named force-provider add-in and
 * records each one on an applicability descriptor. FillDesc first asks IsSteelObjectInverted
 * whether the steel object runs opposite to the Revit element, then decides once for all twelve
 * slots. For each slot, GetRevitEnd picks the add-in's matching or opposite-end value.
 * MapRevitForceToRobotConvention may flip that value's sign, and it is then stored with a force or
 * moment unit type. Slots the add-in reports no value for are left out of the descriptor.
 */
using System;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.DotNetRoots.Units;
using Autodesk.AdvanceSteel.ApplicabilityRanges;
using Autodesk.Revit.DB;


namespace Autodesk.SteelConnectionsDB
{   
    internal static class ApplicabilityRangeForcesProvider
    {        
        /// <summary>
        /// Returns false only when the descriptor is null, the element is not a FamilyInstance or
        /// the named add-in is not found. Otherwise it returns true, even if the add-in supplied no
        /// values at all.
        /// </summary>
        public static bool FillDesc(RuleApplicabilityObjectDescriptor beamDesc, Document doc, ElementId elemId, string forceAddInName, string forcesDataPath)
        {
            var revitBeam = doc.GetElement(elemId) as FamilyInstance;
            if (beamDesc == null ||  revitBeam == null)
            {
                return false;
            }          
            bool bInverted = IsSteelObjectInverted(doc, elemId);
            IForceProviderAddIn addIn = ForceProviderAddInManager.GetInstance().GetAddIn(forceAddInName);
            if (addIn == null)
            {
                return false;
            }
            // The same variable is passed by ref to every GetForce call, and a value is stored
            // only when that call returns true, so a value left over from an earlier slot is never
            // added.
            double force = 0.0;
            // When inverted, the kFx_Start slot receives the add-in's FxEnd value. The sign
            // mapping below is keyed by the slot id rather than the swapped id, which gives the
            // same result because each component is negated at both ends or at neither.
            if (addIn.GetForce(forcesDataPath, doc, elemId, GetRevitEnd(ForceId.FxStart, bInverted), ref force))
            {
                MapRevitForceToRobotConvention(forceAddInName, ForceId.FxStart, ref force);
                beamDesc.AddValue(new RuleApplicabilityValue(force, Unit.eUnitType.WFLUXFORCE, RuleApplicabilityPropertyId.kFx_Start));
            }
            if (addIn.GetForce(forcesDataPath, doc, elemId, GetRevitEnd(ForceId.FyStart, bInverted), ref force))
            {
                MapRevitForceToRobotConvention(forceAddInName, ForceId.FyStart, ref force);
                beamDesc.AddValue(new RuleApplicabilityValue(force, Unit.eUnitType.WFLUXFORCE, RuleApplicabilityPropertyId.kFy_Start));
            }
            if (addIn.GetForce(forcesDataPath, doc, elemId, GetRevitEnd(ForceId.FzStart, bInverted), ref force))
            {
                MapRevitForceToRobotConvention(forceAddInName, ForceId.FzStart, ref force);
                beamDesc.AddValue(new RuleApplicabilityValue(force, Unit.eUnitType.WFLUXFORCE, RuleApplicabilityPropertyId.kFz_Start));
            }
            if (addIn.GetForce(forcesDataPath, doc, elemId, GetRevitEnd(ForceId.MxStart, bInverted), ref force))
            {
                MapRevitForceToRobotConvention(forceAddInName, ForceId.MxStart, ref force);
                beamDesc.AddValue(new RuleApplicabilityValue(force, Unit.eUnitType.WFLUXMMOMENT, RuleApplicabilityPropertyId.kMx_Start));
            }
            if (addIn.GetForce(forcesDataPath, doc, elemId, GetRevitEnd(ForceId.MyStart, bInverted), ref force))
            {
                MapRevitForceToRobotConvention(forceAddInName, ForceId.MyStart, ref force);
                beamDesc.AddValue(new RuleApplicabilityValue(force, Unit.eUnitType.WFLUXMMOMENT, RuleApplicabilityPropertyId.kMy_Start));
            }
            if (addIn.GetForce(forcesDataPath, doc, elemId, GetRevitEnd(ForceId.MzStart, bInverted), ref force))
            {
                MapRevitForceToRobotConvention(forceAddInName, ForceId.MzStart, ref force);
                beamDesc.AddValue(new RuleApplicabilityValue(force, Unit.eUnitType.WFLUXMMOMENT, RuleApplicabilityPropertyId.kMz_Start));
            }

            // The end slots mirror the start slots: when inverted, each end slot reads the
            // add-in's start value.
            if (addIn.GetForce(forcesDataPath, doc, elemId, GetRevitEnd(ForceId.FxEnd, bInverted), ref force))
            {
                MapRevitForceToRobotConvention(forceAddInName, ForceId.FxEnd, ref force);
                beamDesc.AddValue(new RuleApplicabilityValue(force, Unit.eUnitType.WFLUXFORCE, RuleApplicabilityPropertyId.kFx_End));
            }
            if (addIn.GetForce(forcesDataPath, doc, elemId, GetRevitEnd(ForceId.FyEnd, bInverted), ref force))
            {
                MapRevitForceToRobotConvention(forceAddInName, ForceId.FyEnd, ref force);
                beamDesc.AddValue(new RuleApplicabilityValue(force, Unit.eUnitType.WFLUXFORCE, RuleApplicabilityPropertyId.kFy_End));
            }
            if (addIn.GetForce(forcesDataPath, doc, elemId, GetRevitEnd(ForceId.FzEnd, bInverted), ref force))
            {
                MapRevitForceToRobotConvention(forceAddInName, ForceId.FzEnd, ref force);
                beamDesc.AddValue(new RuleApplicabilityValue(force, Unit.eUnitType.WFLUXFORCE, RuleApplicabilityPropertyId.kFz_End));
            }
            if (addIn.GetForce(forcesDataPath, doc, elemId, GetRevitEnd(ForceId.MxEnd, bInverted), ref force))
            {
                MapRevitForceToRobotConvention(forceAddInName, ForceId.MxEnd, ref force);
                beamDesc.AddValue(new RuleApplicabilityValue(force, Unit.eUnitType.WFLUXMMOMENT, RuleApplicabilityPropertyId.kMx_End));
            }
            if (addIn.GetForce(forcesDataPath, doc, elemId, GetRevitEnd(ForceId.MyEnd, bInverted), ref force))
            {
                MapRevitForceToRobotConvention(forceAddInName, ForceId.MyEnd, ref force);
                beamDesc.AddValue(new RuleApplicabilityValue(force, Unit.eUnitType.WFLUXMMOMENT, RuleApplicabilityPropertyId.kMy_End));
            }
            if (addIn.GetForce(forcesDataPath, doc, elemId, GetRevitEnd(ForceId.MzEnd, bInverted), ref force))
            {
                MapRevitForceToRobotConvention(forceAddInName, ForceId.MzEnd, ref force);
                beamDesc.AddValue(new RuleApplicabilityValue(force, Unit.eUnitType.WFLUXMMOMENT, RuleApplicabilityPropertyId.kMz_End));
            }
            return true;
        }

        /// <summary>
        /// Ids above 10 are treated as end components and moved 10 lower, and all others move 10
        /// higher. For example, an id of 13 becomes 3 and 3 becomes 13 when inverted. When not
        /// inverted, the id is returned unchanged.
        /// </summary>
        private static ForceId GetRevitEnd(ForceId forceId, bool bInverted)
        {
            return bInverted ? ((int)forceId > 10 ? forceId - 10 : forceId + 10) : forceId;
        }

        /// <summary>
        /// Returns false unless the steel object is a StraightBeam and the element is a beam or
        /// column FamilyInstance. Otherwise it compares the unit start-to-end directions of both
        /// objects.
        /// </summary>
        private static bool IsSteelObjectInverted(Document doc, ElementId elemId)
        {
            bool bInverted = false;
            StraightBeam steelBeam = ApplicabilityRangeDescBuilder.GetSteelObject(doc, elemId) as StraightBeam;
            FamilyInstance beam = doc.GetElement(elemId) as FamilyInstance;
            if(null != steelBeam && beam != null && ( ExtensionMethods.IsBeam(beam) || ExtensionMethods.IsColumn(beam)))
            {         
                XYZ revStartPoint;
                XYZ revEndPoint;
                HelperMethods.GetEndPoints(beam, doc, out revStartPoint, out revEndPoint);

                // The Revit end points are copied into Advance Steel points so both directions can
                // be compared with the same vector type.
                Autodesk.AdvanceSteel.Geometry.Point3d revitStartPoint = new Autodesk.AdvanceSteel.Geometry.Point3d(revStartPoint.X, revStartPoint.Y, revStartPoint.Z);
                Autodesk.AdvanceSteel.Geometry.Point3d revitEndPoint = new Autodesk.AdvanceSteel.Geometry.Point3d(revEndPoint.X, revEndPoint.Y, revEndPoint.Z);
                Autodesk.AdvanceSteel.Geometry.Vector3d revitDirection = revitEndPoint.Subtract(revitStartPoint).GetNormal();

                // Despite the variable name, this is the steel object's own start-to-end
                // direction; no reversal is applied here.
                Autodesk.AdvanceSteel.Geometry.Vector3d steelInverseDirection = steelBeam.GetPointAtEnd().Subtract(steelBeam.GetPointAtStart()).GetNormal();

               
                // An angle over 90 degrees means the two objects point in opposing directions. For
                // example, a Revit direction of (1,0,0) against a steel direction of (-1,0,0)
                // gives pi, which is inverted. Exactly perpendicular directions give pi/2, which
                // is not inverted.
                if(revitDirection.GetAngleTo(steelInverseDirection) > Math.PI/2)
                {
                    bInverted = true; 
                }
            }
            return bInverted;
        }

        /// <summary>
        /// Negates Fx, Fz, Mx and Mz, at start and end, only when the add-in name equals
        /// RevitForceAddInName. Fy and My, and every value from other add-ins, pass through
        /// unchanged. For example, an Fx of 5.0 from that add-in becomes -5.0. The return value
        /// reports whether negation happened, and FillDesc ignores it.
        /// </summary>
        private static bool MapRevitForceToRobotConvention(string strAddIn, ForceId fId, ref double dfForce)
        {
            bool bRet = false;
            if(RevitForceProviderAddIn.RevitForceAddInName == strAddIn)
            {
                if( ForceId.FxStart == fId || ForceId.FxEnd == fId || 
                    ForceId.FzStart == fId || ForceId.FzEnd == fId ||
                    ForceId.MxStart == fId || ForceId.MxEnd == fId || 
                    ForceId.MzStart == fId || ForceId.MzEnd == fId)
                {
                    bRet = true;
                }
                
            }
            if (bRet)
            {
                dfForce = -dfForce;
            }
            return bRet;
        }
    }
}

/*
 * Checks whether a structural connection's connected elements fall within applicability ranges, at
 * three levels: a whole table, a single row or a single condition. Each public Validate overload
 * calls FillDescriptors to build one descriptor per connected element plus the driver end
 * locations taken from the connection's steel object, then hands both arrays to the table, row or
 * condition. A null handler returns at once, before any transaction is opened. The forceSource and
 * forcePath strings are only passed on to the descriptor builder.
 */
namespace Autodesk.SteelConnectionsDB
{
    using System.Collections.Generic;
    using System.Linq;
    using Autodesk.AdvanceSteel.ApplicabilityRanges;
    using Autodesk.AdvanceSteel.CADAccess;
    using Autodesk.AdvanceSteel.ConstructionTypes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Structure;

    public static class ApplicabilityRangeValidator
    {
        /// <summary>
        /// Returns false for a null handler; otherwise the result is whatever the table reports for
        /// the collected descriptors and ends.
        /// </summary>
        public static bool Validate(StructuralConnectionHandler connHandler, RuleApplicabilityRangeTable table, string forceSource, string forcePath)
        {
            bool ret = false;
            if (connHandler == null)
            {
                return ret;
            }

            List<RuleApplicabilityObjectDescriptor> descs;
            List<RuleApplicabilityPropertyId.eLocation> ends;
            bool descriptorsFilled = FillDescriptors(connHandler, out descs, out ends, forceSource, forcePath);
            if (descriptorsFilled)
            {
                // The two arrays are built separately: descs follows the connected element list
                // and ends follows the connection's driver info.
                ret = table.Validate(descs.ToArray(), ends.ToArray());
            }
            return ret;
        }

        public static RuleApplicabilityCondition.eValidationResult Validate(StructuralConnectionHandler connHandler, RuleApplicabilityRangeRow row, string forceSource, string forcePath)
        {
            // eNoSourceObjsProvided is the answer for a null handler, and it stays the answer if
            // descriptors could not be filled.
            RuleApplicabilityCondition.eValidationResult ret = RuleApplicabilityCondition.eValidationResult.eNoSourceObjsProvided;
            if (connHandler == null)
            {
                return ret;
            }

            List<RuleApplicabilityObjectDescriptor> descs;
            List<RuleApplicabilityPropertyId.eLocation> ends;
            bool descriptorsFilled = FillDescriptors(connHandler, out descs, out ends, forceSource, forcePath);
            if (descriptorsFilled)
            {
                ret = row.Validate(descs.ToArray(), ends.ToArray());
            }

            return ret;
        }

        public static RuleApplicabilityCondition.eValidationResult Validate(StructuralConnectionHandler connHandler, RuleApplicabilityCondition condition, string forceSource, string forcePath)
        {
            // Same flow as the row overload, but checks one condition instead of a whole row.
            RuleApplicabilityCondition.eValidationResult ret = RuleApplicabilityCondition.eValidationResult.eNoSourceObjsProvided;
            if (connHandler == null)
            {
                return ret;
            }

            List<RuleApplicabilityObjectDescriptor> descs;
            List<RuleApplicabilityPropertyId.eLocation> ends;
            bool descriptorsFilled = FillDescriptors(connHandler, out descs, out ends, forceSource, forcePath);
            if (descriptorsFilled)
            {
                ret = condition.Validate(descs.ToArray(), ends.ToArray());
            }

            return ret;
        }

        /// <summary>
        /// Returns false only for a null handler. Any other outcome, including exceptions from the
        /// builder or transaction, either returns true or propagates.
        /// </summary>
        private static bool FillDescriptors(
          StructuralConnectionHandler connHandler,
          out List<RuleApplicabilityObjectDescriptor> descs,
          out List<RuleApplicabilityPropertyId.eLocation> ends,
          string forceSource,
          string forcePath)
        {
            // The out lists are assigned before the null check, so callers always receive non-null
            // lists even on the false path.
            descs = new List<RuleApplicabilityObjectDescriptor>();
            ends = new List<RuleApplicabilityPropertyId.eLocation>();
            if (connHandler == null)
            {
                return false;
            }

            using (new FabricationTransaction(connHandler.Document, false, "Validate ranges", true))//fabrication even for read because connected elements may need special fabrication config
            {
                // Connected elements are processed in the order the handler returns them, and each
                // one gets exactly one descriptor.
                IList<ElementId> connectedElements = connHandler.GetConnectedElementIds();

                foreach (ElementId eid in connectedElements)
                {
                    descs.Add(ApplicabilityRangeDescBuilder.Build(connHandler.Document, eid, forceSource, forcePath));
                }

                // The connection's own element id is used here, not a connected element's, to
                // reach the steel object that describes the drivers.
                FilerObject fo = ApplicabilityRangeDescBuilder.GetSteelObject(connHandler.Document, connHandler.Id);
                AutoConstructionObject obj = fo as AutoConstructionObject;
                RuleApplicabilityConnection conn = new RuleApplicabilityConnection(obj);
                AtomicElement[] drivers;
                RuleApplicabilityPropertyId.eLocation[] ends_;

                conn.GetDriversInfo(out drivers, out ends_);
                // The drivers array is not kept; only the end locations replace the empty ends
                // list created above.
                ends = ends_.ToList();
            }

            return true;
        }
    }
}

/*
 * Holds static lookup data for connection code checking: two transaction names that are loaded on
 * first use, a table that gives the unit for each beam force and moment parameter, and a map from
 * node status to code-checking status.
 */
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.SteelConnectionsDB.Utils;
using System.Collections.Generic;

namespace Autodesk.SteelConnectionsDB
{
    public static class CodeCheckUtils
    {
        /// <summary>
        /// The name is read through HelperMethods.ReadUPS_PRP with a fixed id on first access and
        /// kept in the backing field; if that read returns null or whitespace, the next access
        /// tries again.
        /// </summary>
        public static string IdlingTransactionName_UpdateParameters
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_IdlingTransactionName_UpdateParameters))
                {
                    _IdlingTransactionName_UpdateParameters = HelperMethods.ReadUPS_PRP(120631);
                }
                return _IdlingTransactionName_UpdateParameters;
            }
        }

        /// <summary>
        /// Cached the same way as the update-parameters name, but with its own id and backing
        /// field.
        /// </summary>
        public static string IdlingTransactionName_SetCodeCheckStatus
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_IdlingTransactionName_SetCodeCheckStatus))
                {
                    _IdlingTransactionName_SetCodeCheckStatus = HelperMethods.ReadUPS_PRP(120632);
                }
                return _IdlingTransactionName_SetCodeCheckStatus;
            }
        }

        private static string _IdlingTransactionName_UpdateParameters = "";
        private static string _IdlingTransactionName_SetCodeCheckStatus = "";

        /// <summary>
        /// Holds six Fz entries in newtons and six Mx entries in newton-meters, one of each for
        /// north, south, east, west, above and below.
        /// </summary>
        public static Dictionary<BuiltInParameter, ForgeTypeId> StructuralMemberForces = new Dictionary<BuiltInParameter, ForgeTypeId>()
        {
            { BuiltInParameter.NORTH_BEAM_FZ, UnitTypeId.Newtons },
            { BuiltInParameter.SOUTH_BEAM_FZ, UnitTypeId.Newtons },
            { BuiltInParameter.EAST_BEAM_FZ, UnitTypeId.Newtons },
            { BuiltInParameter.WEST_BEAM_FZ, UnitTypeId.Newtons },
            { BuiltInParameter.ABOVE_BEAM_FZ, UnitTypeId.Newtons },
            { BuiltInParameter.BELOW_BEAM_FZ, UnitTypeId.Newtons },
            { BuiltInParameter.NORTH_BEAM_MX, UnitTypeId.NewtonMeters },
            { BuiltInParameter.SOUTH_BEAM_MX, UnitTypeId.NewtonMeters },
            { BuiltInParameter.EAST_BEAM_MX, UnitTypeId.NewtonMeters },
            { BuiltInParameter.WEST_BEAM_MX, UnitTypeId.NewtonMeters },
            { BuiltInParameter.ABOVE_BEAM_MX, UnitTypeId.NewtonMeters },
            { BuiltInParameter.BELOW_BEAM_MX, UnitTypeId.NewtonMeters }
        };

        /// <summary>
        /// Both AcosNodeDirty and AcosNodeSuccessIO map to NotChecked; any status not listed has no
        /// entry, so a lookup through the indexer throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<UserAutoConstructionObject.NodeStatus, StructuralConnectionCodeCheckingStatus> CalculationStatusMap = new Dictionary<UserAutoConstructionObject.NodeStatus, StructuralConnectionCodeCheckingStatus>()
        {
            {UserAutoConstructionObject.NodeStatus.AcosNodeDirty, StructuralConnectionCodeCheckingStatus.NotChecked},
            {UserAutoConstructionObject.NodeStatus.AcosNodeError, StructuralConnectionCodeCheckingStatus.Failed},
            {UserAutoConstructionObject.NodeStatus.AcosNodeSuccess, StructuralConnectionCodeCheckingStatus.Passed},
            {UserAutoConstructionObject.NodeStatus.AcosNodeSuccessIO, StructuralConnectionCodeCheckingStatus.NotChecked}
        };
    }
}

/*
 * Change kinds for steel elements. Values run from 0 to 10, then continue at 12 and 13 and at 15
 * to 17, so no member has 11 or 14.
 */
namespace Autodesk.SteelConnectionsDB;

internal enum SteelElementChangeType
{
    kTransformBy,
    kPropChanged,
    kUpdateBeam,
    kJointDlgChange,
    kDelete,
    kJointDesignModuleCheck,
    kJointDesignModulePresize,
    kJointDesignModuleUseDetailedTorsorsChanged,
    kJointDesignModuleChanged,
    kJointDesignParameterChanged,
    kJointDesignEffortsChanged,
    kCreateJoint = 12,
    kCreateCustomJoint,
    kJointTypeOrInputChanged = 15,
    kCustomJointTypeOrInputChanged,
    kSetUserPointPosition
}

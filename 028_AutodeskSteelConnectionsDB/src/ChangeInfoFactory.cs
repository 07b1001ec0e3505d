/*
 * Maps a SteelElementChangeType to a new, empty change record of the matching ChangeInfo class, so
 * a caller that only has the stored type code can get an instance and fill it afterwards, for
 * example through SetFrom reading a serialized buffer. Each case calls a constructor that takes at
 * most the change type, so no record returned here holds targets or payload yet. An unknown type
 * trips an assertion and yields null.
 */
namespace Autodesk.SteelConnectionsDB
{
    internal class ChangeInfoFactory
    {
        public static ChangeInfo_BasicChange
                        Create(SteelElementChangeType changeType)
        {
            // Stays null for any type not listed below, and that null is what the default branch
            // returns after its assertion.
            ChangeInfo_BasicChange retVal = null;
            switch (changeType)
            {
                case SteelElementChangeType.kTransformBy:
                    retVal = new ChangeInfo_Transform();
                    break;
                case SteelElementChangeType.kUpdateBeam:
                    retVal = new ChangeInfo_ObjectChange();
                    break;
                case SteelElementChangeType.kPropChanged:
                    retVal = new ChangeInfo_PropertyChange();
                    break;
                case SteelElementChangeType.kJointDlgChange:
                    retVal = new ChangeInfo_JointDialogChange();
                    break;
                case SteelElementChangeType.kDelete:
                    // The null binds to the HashSet<Guid> overload because Guid is a value type,
                    // so the target set stays null until it is read in; kDelete has no subclass of
                    // its own and is handled entirely by the base class.
                    retVal = new ChangeInfo_BasicChange(changeType, null);
                    break;
                // Check and presize share one class; the change type passed in is what later picks
                // between the two in Execute and ReportChanges.
                case SteelElementChangeType.kJointDesignModuleCheck:
                    retVal = new ChangeInfo_JointDesignChange(changeType);
                    break;
                case SteelElementChangeType.kJointDesignModulePresize:
                    retVal = new ChangeInfo_JointDesignChange(changeType);
                    break;
                case SteelElementChangeType.kJointDesignModuleChanged:
                    retVal = new ChangeInfo_JointDesignModuleChange();
                    break;
                case SteelElementChangeType.kJointDesignModuleUseDetailedTorsorsChanged:
                    retVal = new ChangeInfo_JointDesignModuleUseDetailedTorsorsChange();
                    break;
                case SteelElementChangeType.kJointDesignParameterChanged:
                    retVal = new ChangeInfo_JointDesignParameterChange();
                    break;
                case SteelElementChangeType.kJointDesignEffortsChanged:
                    retVal = new ChangeInfo_JointDesignEffortsChange();
                    break;
                case SteelElementChangeType.kCreateJoint:
                    retVal = new ChangeInfo_CreateJoint();
                    break;
                case SteelElementChangeType.kCreateCustomJoint:
                    retVal = new ChangeInfo_CreateCustomJoint();
                    break;
                case SteelElementChangeType.kJointTypeOrInputChanged:
                    retVal = new ChangeInfo_JointTypeOrInputChange();
                    break;
                case SteelElementChangeType.kCustomJointTypeOrInputChanged:
                    retVal = new ChangeInfo_CustomJointTypeOrInputChange();
                    break;
                case SteelElementChangeType.kSetUserPointPosition:
                    retVal = new ChangeInfo_UserPointPosition();
                    break;
                default:
                    // Reached for any change type without a case here, including enum members
                    // added later; after the assertion the method still returns null, so the
                    // caller receives null.
                    SCAssert.Assert(false, "Unhandled Rvt change case - unknown change type");
                    break;
            }
            return retVal;
        }
    }
}

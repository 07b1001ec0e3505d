/*
 * Answers Revit's duplicate-type-name callback by returning the one action fixed at construction,
 * whatever the conflict's arguments.
 */
using Autodesk.Revit.DB;
namespace RevitModelingHost
{
    class DTHandler
       : IDuplicateTypeNamesHandler
    {
        DuplicateTypeAction m_action;
        public DTHandler(DuplicateTypeAction action)
        {
            m_action = action;
        }

        public DuplicateTypeAction OnDuplicateTypeNamesFound(DuplicateTypeNamesHandlerArgs args)
        {
            return m_action;
        }
    }
}

using System.Collections.Generic;

namespace RevitModelingHost
{
    /// <summary>
    /// holds a PnId class name, its split parts and the Revit names matched against it, grouped by match type
    /// </summary>
    internal class PnIdClassMappingMatch
    {
        public PnIdClassMappingMatch(string pnIdClassName, bool bIgnoreUpperCase = false)
        {
            this.PnIdClassName = pnIdClassName;

            this._MapAutoFillTypeAndRevitNames = new Dictionary<AutoFillType, Dictionary<Autodesk.Revit.DB.ElementId, string>>();

            // Splitting happens once here, so later changes to PnIdClassName do not update the
            // split parts.
            this._SeperatedPnIdClassNames = PnIdClassMappingAutoFillHelper.SeperateName(this.PnIdClassName, bIgnoreUpperCase);
        }

        private List<string> _SeperatedPnIdClassNames = null;

        /// <summary>
        /// These properties are from current PnIdClasses property
        /// </summary>
        public string PnIdClassName { get; set; }

        public List<string> GetSeperatedPnIdClassNames()
        {
            return this._SeperatedPnIdClassNames;
        }

        /// <summary>
        /// the result of auto fill PnIdClass name is from RevitFiles   
        /// </summary>
        private Dictionary<AutoFillType, Dictionary<Autodesk.Revit.DB.ElementId, string>> _MapAutoFillTypeAndRevitNames;

        /// <summary>
        /// Returns null, not an empty dictionary, when nothing was inserted for this type.
        /// </summary>
        public Dictionary<Autodesk.Revit.DB.ElementId, string> GetRevitNameByAutoFillType(AutoFillType eType)
        {
            if (_MapAutoFillTypeAndRevitNames.ContainsKey(eType))
            {
                return _MapAutoFillTypeAndRevitNames[eType];
            }

            return null;
        }

        /// <summary>
        /// The inner dictionary is created on first use for each type.
        /// </summary>
        public void InsertRevitNameByAutoFillType(AutoFillType eType, Autodesk.Revit.DB.ElementId id, string RevitName)
        {
            if (!_MapAutoFillTypeAndRevitNames.ContainsKey(eType) || _MapAutoFillTypeAndRevitNames[eType] == null)
            {
                _MapAutoFillTypeAndRevitNames[eType] = new Dictionary<Autodesk.Revit.DB.ElementId, string>();
            }

            // Dictionary.Add throws if the same id is inserted twice under one type, so each Revit
            // name may be offered at most once per type.
            _MapAutoFillTypeAndRevitNames[eType].Add(id, RevitName);
        }
    }
}

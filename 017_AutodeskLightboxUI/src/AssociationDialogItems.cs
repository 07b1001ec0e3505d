using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.LightboxDB;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.LightboxUI
{
    #region AssociationDialogItems

    /// <summary>
    /// This is used in view model for showing elements with their
    /// </summary>
    public class AssocItem
    {
        ///<summary>
        /// Name of the element to show in the tree view
        ///</summary>
        public string ElemName { get; set; }

        /// <summary>
        /// Rules shown for this element in the tree view; each RuleItem holds its own selection
        /// state.
        /// </summary>
        public ObservableCollection<RuleItem> RulesList { get; set; }

        public int SelectedRulesNo { get; set; }

        public string AutoIdx { get; set; }

        /// <summary>
        /// Display text made of a localized prefix, a space and ElemName; a null ElemName gives
        /// just the prefix and a space.
        /// </summary>
        public string AssocWithElem => Autodesk.LightboxUI.Properties.Resources.String_AssociationWith + " " + ElemName;

        public bool IsValid { get; set; }
    }

    /// <summary>
    /// This class represents item in the rules lists
    /// </summary>
    public class RuleItem
    {
        public RuleInfo Info { get; set; }
        public bool IsSelected { get; set; }
    }

    /// <summary>
    /// This class represents one rule in the TreeView in the dialog
    /// </summary>
    public class RuleInfo
    {
        public Guid RuleId { get; set; }
        public string RuleName { get; set; }
        public string RuleDescription { get; set; }

        /// <summary>
        /// UI automation ids include the rule Guid, so each rule's controls can be told apart in
        /// automated tests.
        /// </summary>
        public string RuleNameTextAutomationId => "RuleName_" + RuleId.ToString();
        public string RuleItemAutomationId => "RuleItem_" + RuleId.ToString();
    }

    #endregion
}

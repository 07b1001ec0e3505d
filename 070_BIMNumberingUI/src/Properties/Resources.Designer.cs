namespace BIM.Numbering.UI.Properties {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BIM.Numbering.UI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string String_DeletedPartitionNamesDetail {
            get {
                return ResourceManager.GetString("String_DeletedPartitionNamesDetail", resourceCulture);
            }
        }
        
        public static string String_DuplicatePartitionNamesDetail {
            get {
                return ResourceManager.GetString("String_DuplicatePartitionNamesDetail", resourceCulture);
            }
        }
        
        public static string String_DuplicatePartitionNamesMessage {
            get {
                return ResourceManager.GetString("String_DuplicatePartitionNamesMessage", resourceCulture);
            }
        }
        
        public static string String_EditSortingRules {
            get {
                return ResourceManager.GetString("String_EditSortingRules", resourceCulture);
            }
        }
        
        public static string String_EnterANumberInRange {
            get {
                return ResourceManager.GetString("String_EnterANumberInRange", resourceCulture);
            }
        }
        
        public static string String_ErrorApplyingChanges {
            get {
                return ResourceManager.GetString("String_ErrorApplyingChanges", resourceCulture);
            }
        }
        
        public static string String_ErrorOpeningDialog {
            get {
                return ResourceManager.GetString("String_ErrorOpeningDialog", resourceCulture);
            }
        }
        
        public static string String_IllegalPartitionRename_Expanded {
            get {
                return ResourceManager.GetString("String_IllegalPartitionRename_Expanded", resourceCulture);
            }
        }
        
        public static string String_IllegalPartitionRename_Main {
            get {
                return ResourceManager.GetString("String_IllegalPartitionRename_Main", resourceCulture);
            }
        }
        
        public static string String_IllegalPartitionRename_PairFormat {
            get {
                return ResourceManager.GetString("String_IllegalPartitionRename_PairFormat", resourceCulture);
            }
        }
        
        public static string String_IllegalPartitionRename_Title {
            get {
                return ResourceManager.GetString("String_IllegalPartitionRename_Title", resourceCulture);
            }
        }
        
        public static string String_PartitionDelimiter {
            get {
                return ResourceManager.GetString("String_PartitionDelimiter", resourceCulture);
            }
        }
        
        public static string String_PartitionMerge {
            get {
                return ResourceManager.GetString("String_PartitionMerge", resourceCulture);
            }
        }
        
        public static string String_PartitionMerge_PairFormat {
            get {
                return ResourceManager.GetString("String_PartitionMerge_PairFormat", resourceCulture);
            }
        }
        
        public static string String_ReinforcementNumbers {
            get {
                return ResourceManager.GetString("String_ReinforcementNumbers", resourceCulture);
            }
        }
        
        public static string String_RenumberByRemovingGaps {
            get {
                return ResourceManager.GetString("String_RenumberByRemovingGaps", resourceCulture);
            }
        }
        
        public static string String_RenumberBySorting {
            get {
                return ResourceManager.GetString("String_RenumberBySorting", resourceCulture);
            }
        }
        
        public static string String_Revit {
            get {
                return ResourceManager.GetString("String_Revit", resourceCulture);
            }
        }
        
        public static string String_Unassigned {
            get {
                return ResourceManager.GetString("String_Unassigned", resourceCulture);
            }
        }
    }
}

namespace Autodesk.Revit.Addin.ViewSheetSetUI.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Autodesk.Revit.Addin.ViewSheetSetUI.Properties.Resources", typeof(Resources).Assembly);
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
        
        public static string STR_Cancel {
            get {
                return ResourceManager.GetString("STR_Cancel", resourceCulture);
            }
        }
        
        public static string STR_DefaultSetName {
            get {
                return ResourceManager.GetString("STR_DefaultSetName", resourceCulture);
            }
        }
        
        public static string STR_Deleting {
            get {
                return ResourceManager.GetString("STR_Deleting", resourceCulture);
            }
        }
        
        public static string STR_Deleting_Title {
            get {
                return ResourceManager.GetString("STR_Deleting_Title", resourceCulture);
            }
        }
        
        public static string STR_DuplicateSet {
            get {
                return ResourceManager.GetString("STR_DuplicateSet", resourceCulture);
            }
        }
        
        public static string STR_Error {
            get {
                return ResourceManager.GetString("STR_Error", resourceCulture);
            }
        }
        
        public static string STR_Filter_2DViews {
            get {
                return ResourceManager.GetString("STR_Filter_2DViews", resourceCulture);
            }
        }
        
        public static string STR_Filter_3DViews {
            get {
                return ResourceManager.GetString("STR_Filter_3DViews", resourceCulture);
            }
        }
        
        public static string STR_Filter_Sheets {
            get {
                return ResourceManager.GetString("STR_Filter_Sheets", resourceCulture);
            }
        }
        
        public static string STR_InSession {
            get {
                return ResourceManager.GetString("STR_InSession", resourceCulture);
            }
        }
        
        public static string STR_Invalid_Name {
            get {
                return ResourceManager.GetString("STR_Invalid_Name", resourceCulture);
            }
        }
        
        public static string STR_Label_Name {
            get {
                return ResourceManager.GetString("STR_Label_Name", resourceCulture);
            }
        }
        
        public static string STR_Label_NoPreview {
            get {
                return ResourceManager.GetString("STR_Label_NoPreview", resourceCulture);
            }
        }
        
        public static string STR_Label_PreviewTemplate {
            get {
                return ResourceManager.GetString("STR_Label_PreviewTemplate", resourceCulture);
            }
        }
        
        public static string STR_Label_Previous {
            get {
                return ResourceManager.GetString("STR_Label_Previous", resourceCulture);
            }
        }
        
        public static string STR_Multiselect {
            get {
                return ResourceManager.GetString("STR_Multiselect", resourceCulture);
            }
        }
        
        public static string STR_NewName {
            get {
                return ResourceManager.GetString("STR_NewName", resourceCulture);
            }
        }
        
        public static string STR_NewSet {
            get {
                return ResourceManager.GetString("STR_NewSet", resourceCulture);
            }
        }
        
        public static string STR_None {
            get {
                return ResourceManager.GetString("STR_None", resourceCulture);
            }
        }
        
        public static string STR_NoSelec_Preview_Hint {
            get {
                return ResourceManager.GetString("STR_NoSelec_Preview_Hint", resourceCulture);
            }
        }
        
        public static string STR_OK {
            get {
                return ResourceManager.GetString("STR_OK", resourceCulture);
            }
        }
        
        public static string STR_PreviewOff {
            get {
                return ResourceManager.GetString("STR_PreviewOff", resourceCulture);
            }
        }
        
        public static string STR_PreviewOn {
            get {
                return ResourceManager.GetString("STR_PreviewOn", resourceCulture);
            }
        }
        
        public static string STR_RenameSet {
            get {
                return ResourceManager.GetString("STR_RenameSet", resourceCulture);
            }
        }
        
        public static string STR_SaveSetFailedMessage {
            get {
                return ResourceManager.GetString("STR_SaveSetFailedMessage", resourceCulture);
            }
        }
        
        public static string STR_SaveViewSheetSets_Transaction_Name {
            get {
                return ResourceManager.GetString("STR_SaveViewSheetSets_Transaction_Name", resourceCulture);
            }
        }
        
        public static string STR_Saving_Dialog_Instruction {
            get {
                return ResourceManager.GetString("STR_Saving_Dialog_Instruction", resourceCulture);
            }
        }
        
        public static string STR_Saving_Dialog_Title {
            get {
                return ResourceManager.GetString("STR_Saving_Dialog_Title", resourceCulture);
            }
        }
        
        public static string STR_SelectCount_Template {
            get {
                return ResourceManager.GetString("STR_SelectCount_Template", resourceCulture);
            }
        }
        
        public static string STR_SortVSSDlg_Instruction_Manual {
            get {
                return ResourceManager.GetString("STR_SortVSSDlg_Instruction_Manual", resourceCulture);
            }
        }
        
        public static string STR_SortVSSDlg_Instruction_Schema {
            get {
                return ResourceManager.GetString("STR_SortVSSDlg_Instruction_Schema", resourceCulture);
            }
        }
        
        public static string STR_SortVSSDlg_Instruction_SheetNumber {
            get {
                return ResourceManager.GetString("STR_SortVSSDlg_Instruction_SheetNumber", resourceCulture);
            }
        }
        
        public static string STR_SortVSSDlg_Title_Template {
            get {
                return ResourceManager.GetString("STR_SortVSSDlg_Title_Template", resourceCulture);
            }
        }
        
        public static string STR_Warning {
            get {
                return ResourceManager.GetString("STR_Warning", resourceCulture);
            }
        }
        
        public static string STR_Warning_DuplicateName {
            get {
                return ResourceManager.GetString("STR_Warning_DuplicateName", resourceCulture);
            }
        }
        
        public static string STR_Warning_IncompleteSets {
            get {
                return ResourceManager.GetString("STR_Warning_IncompleteSets", resourceCulture);
            }
        }
        
        public static string STR_Warning_Manual_Content {
            get {
                return ResourceManager.GetString("STR_Warning_Manual_Content", resourceCulture);
            }
        }
        
        public static string STR_Warning_Manual_Instruction {
            get {
                return ResourceManager.GetString("STR_Warning_Manual_Instruction", resourceCulture);
            }
        }
        
        public static string STR_Warning_Manual_Title {
            get {
                return ResourceManager.GetString("STR_Warning_Manual_Title", resourceCulture);
            }
        }
        
        public static string STR_Warning_NoSetSelected {
            get {
                return ResourceManager.GetString("STR_Warning_NoSetSelected", resourceCulture);
            }
        }
    }
}

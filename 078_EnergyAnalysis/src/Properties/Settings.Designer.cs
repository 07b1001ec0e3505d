namespace EnergyAnalysis.Properties {


[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
    
    private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
    
    public static Settings Default {
        get {
            return defaultInstance;
        }
    }
    
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("350")]
    public double SADialogHeight {
        get {
            return ((double)(this["SADialogHeight"]));
        }
        set {
            this["SADialogHeight"] = value;
        }
    }
    
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("500")]
    public double SADialogWidth {
        get {
            return ((double)(this["SADialogWidth"]));
        }
        set {
            this["SADialogWidth"] = value;
        }
    }
    
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("250")]
    public double SADialogTop {
        get {
            return ((double)(this["SADialogTop"]));
        }
        set {
            this["SADialogTop"] = value;
        }
    }
    
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("300")]
    public double SADialogLeft {
        get {
            return ((double)(this["SADialogLeft"]));
        }
        set {
            this["SADialogLeft"] = value;
        }
    }
    
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("HVAC Systems Loads and Sizing")]
    public string OSWLastName {
        get {
            return ((string)(this["OSWLastName"]));
        }
        set {
            this["OSWLastName"] = value;
        }
    }
    
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("https://insight.autodesk.com/OneEnergy")]
    public string Insight360Url {
        get {
            return ((string)(this["Insight360Url"]));
        }
    }
    
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("https://accounts.autodesk.com")]
    public string SSOUrl {
        get {
            return ((string)(this["SSOUrl"]));
        }
    }
    
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("")]
    public string SAReportName {
        get {
            return ((string)(this["SAReportName"]));
        }
        set {
            this["SAReportName"] = value;
        }
    }
    
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("https://insightx.autodesk.com")]
    public string InsightXUrl {
        get {
            return ((string)(this["InsightXUrl"]));
        }
    }
    
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("https://developer.api.autodesk.com")]
    public string ForgAPIUrl {
        get {
            return ((string)(this["ForgAPIUrl"]));
        }
        set {
            this["ForgAPIUrl"] = value;
        }
    }
    
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("insight")]
    public string InsightForgeApiBasePath {
        get {
            return ((string)(this["InsightForgeApiBasePath"]));
        }
        set {
            this["InsightForgeApiBasePath"] = value;
        }
    }
    
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("True")]
    public bool FirstExperience {
        get {
            return ((bool)(this["FirstExperience"]));
        }
        set {
            this["FirstExperience"] = value;
        }
    }
}
}

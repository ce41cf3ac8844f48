namespace BradaVio.ScannerDataViewer.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int GraphsPerPage {
            get {
                return ((int)(this["GraphsPerPage"]));
            }
            set {
                this["GraphsPerPage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 8.25pt")]
        public global::System.Drawing.Font GraphPrintingFont {
            get {
                return ((global::System.Drawing.Font)(this["GraphPrintingFont"]));
            }
            set {
                this["GraphPrintingFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public global::System.Drawing.Color GraphCursorColor {
            get {
                return ((global::System.Drawing.Color)(this["GraphCursorColor"]));
            }
            set {
                this["GraphCursorColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color GraphBackgroundColor {
            get {
                return ((global::System.Drawing.Color)(this["GraphBackgroundColor"]));
            }
            set {
                this["GraphBackgroundColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Yellow")]
        public global::System.Drawing.Color GraphPlotColor {
            get {
                return ((global::System.Drawing.Color)(this["GraphPlotColor"]));
            }
            set {
                this["GraphPlotColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color GraphAxesColor {
            get {
                return ((global::System.Drawing.Color)(this["GraphAxesColor"]));
            }
            set {
                this["GraphAxesColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DimGray")]
        public global::System.Drawing.Color GraphGridLinesColor {
            get {
                return ((global::System.Drawing.Color)(this["GraphGridLinesColor"]));
            }
            set {
                this["GraphGridLinesColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Lime")]
        public global::System.Drawing.Color GraphTriggerFiredMarkerColor {
            get {
                return ((global::System.Drawing.Color)(this["GraphTriggerFiredMarkerColor"]));
            }
            set {
                this["GraphTriggerFiredMarkerColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("TextAndGraphs")]
        public global::BradaVio.ScannerApp.DataDisplay.DataViewMode ViewMode {
            get {
                return ((global::BradaVio.ScannerApp.DataDisplay.DataViewMode)(this["ViewMode"]));
            }
            set {
                this["ViewMode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public int NumberOfGraphs {
            get {
                return ((int)(this["NumberOfGraphs"]));
            }
            set {
                this["NumberOfGraphs"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool GraphsShowGrid {
            get {
                return ((bool)(this["GraphsShowGrid"]));
            }
            set {
                this["GraphsShowGrid"] = value;
            }
        }
    }
}

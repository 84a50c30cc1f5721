namespace AlnoMex.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10080")]
        public int StatusLogTimeOut {
            get {
                return ((int)(this["StatusLogTimeOut"]));
            }
            set {
                this["StatusLogTimeOut"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("180")]
        public int TimeOutForOffice {
            get {
                return ((int)(this["TimeOutForOffice"]));
            }
            set {
                this["TimeOutForOffice"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600")]
        public int TimeOutForVideo {
            get {
                return ((int)(this["TimeOutForVideo"]));
            }
            set {
                this["TimeOutForVideo"] = value;
            }
        }
        
         [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".doc|.docx|.txt")]
        public string Word {
            get {
                return ((string)(this["Word"]));
            }
            set {
                this["Word"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".ppt|.pptx|.pps|.ppsx")]
        public string PowerPoint {
            get {
                return ((string)(this["PowerPoint"]));
            }
            set {
                this["PowerPoint"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".vsd")]
        public string Visio {
            get {
                return ((string)(this["Visio"]));
            }
            set {
                this["Visio"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".xls|.xlsx|.csv")]
        public string Excel {
            get {
                return ((string)(this["Excel"]));
            }
            set {
                this["Excel"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".wmv|.wm|.asf|.asx|.rm|.ra|.rmvb|.ram|.mpg|.mpeg|.mpe|.mov|.3gp|.mp4|.m4v|.avi")]
        public string Video {
            get {
                return ((string)(this["Video"]));
            }
            set {
                this["Video"] = value;
            }
        }
        
    
         [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("320:240")]
        public string VideoScale {
            get {
                return ((string)(this["VideoScale"]));
            }
            set {
                this["VideoScale"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("350")]
        public string VideoVbitrate {
            get {
                return ((string)(this["VideoVbitrate"]));
            }
            set {
                this["VideoVbitrate"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("15")]
        public string VideoFps {
            get {
                return ((string)(this["VideoFps"]));
            }
            set {
                this["VideoFps"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int VideoDelayed {
            get {
                return ((int)(this["VideoDelayed"]));
            }
            set {
                this["VideoDelayed"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10066")]
        public int Vs2ServerPort {
            get {
                return ((int)(this["Vs2ServerPort"]));
            }
            set {
                this["Vs2ServerPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10115")]
        public int SocketPort {
            get {
                return ((int)(this["SocketPort"]));
            }
            set {
                this["SocketPort"] = value;
            }
        }
  
         [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.coursehost.example/")]
        public string Host {
            get {
                return ((string)(this["Host"]));
            }
            set {
                this["Host"] = value;
            }
        }
    }
}

namespace VeltaRio.Common.My {
    
    
    [global::Microsoft.VisualBasic.HideModuleName()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed class MySettingsProperty {
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Settings")]
        internal static global::VeltaRio.Common.My.MySettings Settings {
            get {
                return global::VeltaRio.Common.My.MySettings.Default;
            }
        }
    }
}

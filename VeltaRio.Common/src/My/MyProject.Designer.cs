namespace VeltaRio.Common.My {
    [
    global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "8.0.0.0"),
    global::Microsoft.VisualBasic.HideModuleNameAttribute(),
    global::Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()
    ]
    internal sealed partial class MyProject {
        
        private static readonly ThreadSafeObjectProvider<My.MyComputer> m_ComputerObjectProvider = new ThreadSafeObjectProvider<My.MyComputer>();
        
        private static readonly ThreadSafeObjectProvider<My.MyApplication> m_AppObjectProvider = new ThreadSafeObjectProvider<My.MyApplication>();
        
        private static readonly ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.User> m_UserObjectProvider = new ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.User>();
        
        private static readonly ThreadSafeObjectProvider<MyWebServices> m_MyWebServicesObjectProvider = new ThreadSafeObjectProvider<MyWebServices>();
        
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Computer")]
        internal static My.MyComputer Computer {
            [global::System.Diagnostics.DebuggerHidden()]
            get {
                return m_ComputerObjectProvider.GetInstance;
            }
        }

        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Application")]
        internal static My.MyApplication Application {
            [global::System.Diagnostics.DebuggerHidden()]
            get {
                return m_AppObjectProvider.GetInstance;
            }
        }

        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.User")]
        internal static global::Microsoft.VisualBasic.ApplicationServices.User User {
            [global::System.Diagnostics.DebuggerHidden()]
            get {
                return m_UserObjectProvider.GetInstance;
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.WebServices")]
        internal static MyWebServices WebServices {
            [global::System.Diagnostics.DebuggerHidden()]
            get {
                return m_MyWebServicesObjectProvider.GetInstance;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
        internal sealed class ThreadSafeObjectProvider<T>
            where T : new() {
            
            private readonly global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> m_Context = new global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>();
            
            internal T GetInstance {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    T Instance = this.m_Context.Value;
                    if ((Instance == null)) {
                        Instance = new T();
                        this.m_Context.Value = Instance;
                    }
                    return Instance;
                }
            }
            
            [global::System.Diagnostics.DebuggerHidden()]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public ThreadSafeObjectProvider() {
            }
        }
    }
}

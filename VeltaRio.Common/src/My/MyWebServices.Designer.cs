namespace VeltaRio.Common.My {
    using System;
    internal sealed partial class MyProject {
        [
        System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "8.0.0.0"),
        System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never),
        Microsoft.VisualBasic.MyGroupCollectionAttribute("System.Web.Services.Protocols.SoapHttpClientProtocol", "Create__Instance__", "Dispose__Instance__", "")
        ]
        internal sealed partial class MyWebServices {
            
            public VeltaRio.Common.ASIUpdateService.Service m_Service;
            public VeltaRio.Common.ASIUpdateService.Service Service {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                get {
                    this.m_Service = Create__Instance__(this.m_Service);
                    return this.m_Service;
                }
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                set {
                    if ((value == this.m_Service)) {
                        return;
                    }
                    if ((value != null)) {
                        throw new System.ArgumentException("Property can only be set to Nothing");
                    }
                    this.Dispose__Instance__(ref this.m_Service);
                }
            }
            [System.Diagnostics.DebuggerHidden()]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            public override bool Equals(object o) {
                return base.Equals(o);
            }
            [System.Diagnostics.DebuggerHidden()]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            public override int GetHashCode() {
                return base.GetHashCode();
            }
            [System.Diagnostics.DebuggerHidden()]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            internal new System.Type GetType() {
                return typeof(MyWebServices);
            }
            [System.Diagnostics.DebuggerHidden()]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            public override string ToString() {
                return base.ToString();
            }
            [System.Diagnostics.DebuggerHidden()]
            private static T Create__Instance__<T>(T instance)
                        where T : new() {
                if ((instance == null)) {
                    return new T();
                }
                else {
                    return instance;
                }
            }
            [System.Diagnostics.DebuggerHidden()]
            private void Dispose__Instance__<T>(ref T instance) {
                instance = default(T);
            }
            [System.Diagnostics.DebuggerHidden()]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            public MyWebServices() {
            }
        }
    }
}

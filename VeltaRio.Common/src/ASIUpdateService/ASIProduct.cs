using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VeltaRio.Common.ASIUpdateService
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://veltario-asi.example/")]
	public class ASIProduct {
		
		private string cODEField;
		
		private string nAMEField;
		
		private string tYPEField;
		
		private string mFCCODEField;
		
		private string vERSIONField;
		
		private string uRLField;
		
		private bool sHOWWEBUPDATEField;

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public ASIProduct() {
		}
		
		public string CODE {
			get {
				return this.cODEField;
			}
			set {
				this.cODEField = value;
			}
		}
		
		public string NAME {
			get {
				return this.nAMEField;
			}
			set {
				this.nAMEField = value;
			}
		}
		
		public string TYPE {
			get {
				return this.tYPEField;
			}
			set {
				this.tYPEField = value;
			}
		}
		
		public string MFCCODE {
			get {
				return this.mFCCODEField;
			}
			set {
				this.mFCCODEField = value;
			}
		}
		
		public string VERSION {
			get {
				return this.vERSIONField;
			}
			set {
				this.vERSIONField = value;
			}
		}
		
		public string URL {
			get {
				return this.uRLField;
			}
			set {
				this.uRLField = value;
			}
		}
		
		public bool SHOWWEBUPDATE {
			get {
				return this.sHOWWEBUPDATEField;
			}
			set {
				this.sHOWWEBUPDATEField = value;
			}
		}
	}
}

/*
 * Collects context about a failing application and its error items, turns them into an
 * ASIXML/APPERROR report and posts it over HTTP. Construction or Clear records the calling
 * assembly's path and version and the current directory. Callers then set the account, department
 * and application fields, add ASIErrorItem objects to ERRORS, and call Send. Send serializes the
 * report through XML and stores the server's reply in RESPONSETEXT.
 */
using System;
using Microsoft.VisualBasic;
using System.Xml;
using Microsoft.VisualBasic.CompilerServices;
		
namespace Veltario.Common
{
	public class ASIErrorSubmit
	{
		
		private string mAcno;
		private string mDeptCd;
		private string mAppCd;
		private string mAppVer;
		private string mAppPath;
		private string mCurDir;
		private bool mEmailToDealer;
		/// <summary>
		/// A Visual Basic Collection; XML casts every entry to ASIErrorItem, so any other type
		/// makes it throw InvalidCastException.
		/// </summary>
		private Collection mErrors;
		private string mResponseText;
		
		/// <summary>
		/// Without NoInlining, GetCallingAssembly could resolve to a frame above the real caller
		/// once the method is inlined.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ASIErrorSubmit()
		{
			this.Clear(System.Reflection.Assembly.GetCallingAssembly());
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Clear()
		{
			this.Clear(System.Reflection.Assembly.GetCallingAssembly());
		}
		
		private void Clear(System.Reflection.Assembly caller)
		{
			mAcno = "";
			mDeptCd = "";
			mAppCd = "";
			mAppVer = "0.0.0";
			// Records the assembly that called the constructor or Clear, not this library, so the report
			// names the application.
			mAppPath = caller.Location;
			// Captured now, not when the report is built, so a later directory change is not
			// reflected unless Clear is called again.
			mCurDir = System.Environment.CurrentDirectory;
			mEmailToDealer = false;
			mErrors = new Collection();
			mResponseText = "";
			
			// Any failure reading the version, for example an assembly loaded from memory with no
			// file location, leaves "0.0.0".
			try {
				mAppVer = ApgGeneral.GetAssemblyVersion(caller.Location).ToString();
			} catch (Exception) {
				mAppVer = "0.0.0";
			}
		}
		
		public string ACNO {
			get {
				 return mAcno;
			}
			set {
				mAcno = value;
			}
		}
		
		public string DEPTCD {
			get {
				return mDeptCd;
			}
			set {
				mDeptCd = value;
			}
		}
		
		public string APPCD {
			get {
				return mAppCd;
			}
			set {
				mAppCd = value;
			}
		}
		
		public string APPVER {
			get {
				return mAppVer;
			}
			set {
				mAppVer = value;
			}
		}
		
		public string APPPATH {
			get {
				return mAppPath;
			}
			set {
				mAppPath = value;
			}
		}
		
		public string CURDIR {
			get {
				return mCurDir;
			}
			set {
				mCurDir = value;
			}
		}
		
		public bool EMAILTODEALER {
			get {
				return mEmailToDealer;
			}
			set {
				mEmailToDealer = value;
			}
		}
		
		public Collection ERRORS {
			get {
				return mErrors;
			}
			set {
				mErrors = value;
			}
		}
		
		public string RESPONSETEXT {
			get {
				return mResponseText;
			}
			set {
				mResponseText = value;
			}
		}
		
		/// <summary>
		/// Machine name, user name and Windows version are read fresh on each get, unlike the path,
		/// version and directory fields.
		/// </summary>
		public string XML {
			get {
				XmlDocument XmlDoc = new XmlDocument();
				XmlElement AppErrorElement , AsiXmlElement, Errors, DealerSnapShotElement;
				AsiXmlElement = XmlDoc.CreateElement("ASIXML");
				AppErrorElement = XmlDoc.CreateElement("APPERROR");
				
				AppErrorElement.AppendChild(this.CreateElement(ref XmlDoc, "ACNO", this.mAcno));
				AppErrorElement.AppendChild(this.CreateElement(ref XmlDoc, "DEPTCD", this.mDeptCd));
				AppErrorElement.AppendChild(this.CreateElement(ref XmlDoc, "APPCD", this.mAppCd));
				// IIf returns an object, hence the conversion; true gives "yes" and false gives
				// "no".
				AppErrorElement.AppendChild(this.CreateElement(ref XmlDoc, "EMAILTODEALER", Conversions.ToString(Interaction.IIf(this.mEmailToDealer,"yes" , "no"))));
				
				DealerSnapShotElement = XmlDoc.CreateElement("DEALERSNAPSHOT");
				DealerSnapShotElement.AppendChild(this.CreateElement(ref XmlDoc, "APPPATH", this.mAppPath));
				DealerSnapShotElement.AppendChild(this.CreateElement(ref XmlDoc, "APPVER", this.mAppVer));
				DealerSnapShotElement.AppendChild(this.CreateElement(ref XmlDoc, "CURDIR", this.mCurDir));
				DealerSnapShotElement.AppendChild(this.CreateElement(ref XmlDoc, "COMPUTERNAME", System.Environment.MachineName));
				DealerSnapShotElement.AppendChild(this.CreateElement(ref XmlDoc, "USERNAME", System.Environment.UserName));
				DealerSnapShotElement.AppendChild(this.CreateElement(ref XmlDoc, "WINVER", ApgGeneral.GetWindowsVersion()));
				
				Errors = XmlDoc.CreateElement("ERRORS");
				// GetXmlElement appends each ERROR to the document as its root, and appending it
				// to Errors here moves it out again, so the document is empty before the next
				// item.
				foreach (ASIErrorItem item in mErrors) {
					Errors.AppendChild(item.GetXmlElement(ref XmlDoc));
				}
				
				// The ASIXML root is attached only after the loop, because GetXmlElement would
				// throw if the document already had a root element.
				XmlDoc.AppendChild(AsiXmlElement);
				AsiXmlElement.AppendChild(AppErrorElement);
				AppErrorElement.AppendChild(DealerSnapShotElement);
				AppErrorElement.AppendChild(Errors);
				return XmlDoc.OuterXml;
			}
		}
		
		private XmlElement CreateElement(ref XmlDocument XmlDoc, string Name, string Value)
		{
			XmlElement XmlElement;
			XmlElement = XmlDoc.CreateElement(Name);
			XmlElement.InnerText = Value;
			return XmlElement;
		}
		
		public void Send()
		{
			byte[] buf;
			System.Net.WebClient webClient = new System.Net.WebClient();
			// ASCII encoding turns any non-ASCII character in the report into "?". Network or HTTP
			// errors from UploadData propagate, and RESPONSETEXT then keeps its earlier value.
			buf = webClient.UploadData("http://errorpost.example/webrequests/default.aspx", "POST", System.Text.Encoding.ASCII.GetBytes(this.XML));
			mResponseText = System.Text.Encoding.ASCII.GetString(buf);
		}
	}
}

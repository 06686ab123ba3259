/*
 * Collects a report about errors in a calling program and sends it as XML over an HTTP POST. The
 * constructor records the calling assembly, and Clear fills the fields with defaults taken from
 * it. Callers then set the properties and add ASIErrorItem objects to ERRORS. XML builds the text
 * from the fields, reading the machine name, user name and Windows version at that moment, and
 * Send posts the text and keeps the reply in RESPONSETEXT.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace VeltaRio.Common
{
    public class ASIErrorSubmit
    {

        #region  Private Member Variables 

        private Microsoft.VisualBasic.Collection mErrors;
        private string mAcno;
        private string mDeptCd;
        private string mAppCd;
        private string mAppVer;
        private string mAppPath;
        private string mCurDir;
        private bool mEmailToDealer;
        private string mResponseText;
        private Assembly mApp;

        #endregion

        /// <summary>
        /// NoInlining keeps this constructor a real call frame, so GetCallingAssembly returns the
        /// assembly of the code that runs new rather than that code's own caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ASIErrorSubmit()
        {
            // The program that makes the report, named in APPPATH and APPVER by Clear.
            this.mApp = Assembly.GetCallingAssembly();
            Clear();
        }

        /// <summary>
        /// Resets the report fields so one instance can serve another report; the calling assembly
        /// kept by the constructor stays. CURDIR is the process working directory at the moment of
        /// the call, and ERRORS becomes a new empty collection, so a collection handed out earlier
        /// is no longer the one that gets sent.
        /// </summary>
        public void Clear()
        {

            this.mAcno = "";
            this.mDeptCd = "";
            this.mAppCd = "";

            this.mAppVer = "0.0.0";
            try
            {
                // The version of the program that made the report; any failure falls back to "0.0.0".
                this.mAppVer = ApgGeneral.GetAssemblyVersion(this.mApp.Location).ToString();
            }
            catch (Exception ex)
            {
                // SetProjectError puts the exception in the VB Err object and ClearProjectError
                // empties it again, so no Err state is left after the fallback.
                ProjectData.SetProjectError(ex);
                this.mAppVer = "0.0.0";

                ProjectData.ClearProjectError();
            }

            this.mAppPath = this.mApp.Location;
            this.mCurDir = Environment.CurrentDirectory;
            this.mEmailToDealer = false;

            this.mErrors = new Microsoft.VisualBasic.Collection();
            this.mResponseText = "";

        }

        public string ACNO
        {
            set
            {
                this.mAcno = (value);
            }
            get
            {
                return (this.mAcno);
            }
        }

        public string DEPTCD
        {
            set
            {
                this.mDeptCd = (value);

            }
            get
            {
                return (this.mDeptCd);
            }

        }

        public string APPCD
        {
            set
            {
                this.mAppCd = (value);
            }
            get
            {
                return (this.mAppCd);
            }

        }

        public string APPVER
        {
            set
            {
                this.mAppVer = (value);
            }
            get
            {
                return (this.mAppVer);
            }

        }

        public string APPPATH
        {
            set
            {
                this.mAppPath = (value);
            }
            get
            {
                return (this.mAppPath);
            }

        }

        public string CURDIR
        {
            set
            {
                this.mCurDir = (value);
            }
            get
            {
                return (this.mCurDir);
            }
        }

        public bool EMAILTODEALER
        {
            set
            {
                this.mEmailToDealer = (value);
            }
            get
            {
                return (this.mEmailToDealer);
            }
        }

        /// <summary>
        /// XML casts each item to ASIErrorItem, so every item added here must be one.
        /// </summary>
        public Collection ERRORS
        {
            set
            {
                this.mErrors = (value);
            }
            get
            {
                return (this.mErrors);
            }
        }

        public string RESPONSETEXT
        {

            set
            {
                this.mResponseText = (value);
            }
            get
            {
                return (this.mResponseText);
            }
        }

        /// <summary>
        /// Builds a new document on each read, shaped as
        /// &lt;ASIXML&gt;&lt;APPERROR&gt;&lt;ACNO/&gt;&lt;DEPTCD/&gt;&lt;APPCD/&gt;&lt;EMAILTODEALER/&gt;&lt;DEALERSNAPSHOT&gt;...&lt;/DEALERSNAPSHOT&gt;&lt;ERRORS&gt;...&lt;/ERRORS&gt;&lt;/APPERROR&gt;&lt;/ASIXML&gt;.
        /// No XML declaration is added, so the text starts with &lt;ASIXML&gt;.
        /// </summary>
        public string XML
        {
            get
            {

                var ndApperror = default(System.Xml.XmlElement);
                var ndDealersnap = default(System.Xml.XmlElement);
                var ndErrors = default(System.Xml.XmlElement);

                var xmldoc = new System.Xml.XmlDocument();

                var asiError = default(VeltaRio.Common.ASIErrorItem);

                var nd = default(System.Xml.XmlNode);

                var listEnumerator = this.mErrors.GetEnumerator();

                nd = xmldoc.CreateElement("ASIXML");

                ndApperror = xmldoc.CreateElement("APPERROR");
                ndApperror.AppendChild(this.CreateElement(ref xmldoc, "ACNO", this.mAcno));
                ndApperror.AppendChild(this.CreateElement(ref xmldoc, "DEPTCD", this.mDeptCd));
                ndApperror.AppendChild(this.CreateElement(ref xmldoc, "APPCD", this.mAppCd));
                // The flag is written as the text yes or no, not True or False.
                ndApperror.AppendChild(this.CreateElement(ref xmldoc, "EMAILTODEALER", Conversions.ToString(Interaction.IIf(this.mEmailToDealer, "yes", "no"))));

                ndDealersnap = xmldoc.CreateElement("DEALERSNAPSHOT");
                ndDealersnap.AppendChild(this.CreateElement(ref xmldoc, "APPPATH", this.mAppPath));
                ndDealersnap.AppendChild(this.CreateElement(ref xmldoc, "APPVER", this.mAppVer));
                ndDealersnap.AppendChild(this.CreateElement(ref xmldoc, "CURDIR", this.mCurDir));
                ndDealersnap.AppendChild(this.CreateElement(ref xmldoc, "COMPUTERNAME", Environment.MachineName));
                ndDealersnap.AppendChild(this.CreateElement(ref xmldoc, "USERNAME", Environment.UserName));
                ndDealersnap.AppendChild(this.CreateElement(ref xmldoc, "WINVER", ApgGeneral.GetWindowsVersion()));

                ndErrors = xmldoc.CreateElement("ERRORS");

                // Items come out in the collection's order. Each item builds its element from this
                // document, because AppendChild only accepts nodes owned by the same document.
                while (listEnumerator.MoveNext())
                {
                    asiError = (ASIErrorItem)listEnumerator.Current;
                    ndErrors.AppendChild(asiError.GetXmlElement(ref xmldoc));
                }

                // The snapshot and error lists are appended after the four header values, so they
                // come last inside APPERROR.
                xmldoc.AppendChild(nd);
                nd.AppendChild(ndApperror);
                ndApperror.AppendChild(ndDealersnap);
                ndApperror.AppendChild(ndErrors);

                return xmldoc.OuterXml;
            }
        }

        /// <summary>
        /// InnerText escapes characters such as &amp; and &lt;, so values are stored as text and
        /// never read as markup.
        /// </summary>
        private System.Xml.XmlElement CreateElement(ref System.Xml.XmlDocument XmlDoc, string Name, string Value)
        {

            var nd = XmlDoc.CreateElement(Name);
            nd.InnerText = Value;
            return nd;
        }

        /// <summary>
        /// UploadData blocks until the server answers and throws WebException on a network or HTTP
        /// error; in that case RESPONSETEXT keeps its previous value.
        /// </summary>
        public void Send()
        {

            var webClient = default(System.Net.WebClient);
            var responseData = default(byte[]);
            var url = default(string);

            url = "http://post.example/webrequests/default.aspx";
            // The appSettings key ASIErrorSubmitUrl, when set, sends the report elsewhere instead,
            // e.g. to the local receiver stubs/ErrorReceiver.
            if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["ASIErrorSubmitUrl"]))
                url = System.Configuration.ConfigurationManager.AppSettings["ASIErrorSubmitUrl"];

            webClient = new System.Net.WebClient();

            responseData = webClient.UploadData(url, "POST", System.Text.Encoding.ASCII.GetBytes(XML));
            this.mResponseText = System.Text.Encoding.ASCII.GetString(responseData);
        }

    }

}

/*
 * Logging and diagnostics helpers. They send text to the debugger through OutputDebugStringA,
 * append CSV lines with a date and time to log files, write exception text to files, and post an
 * XML event record by HTTP. PostEventLog builds the record and passes it through HttpPostXml,
 * which can gzip the body through Compress. The target URL is static state shared by every caller.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using System.Net;
using System.Text;
using System.Xml;
using Microsoft.VisualBasic.CompilerServices;
using System.IO.Compression;

namespace VeltaRio.Common
{
	//Debug and Logging
	public class LogCommon
	{
		/// <summary>
		/// The text is marshalled as an ANSI string passed by reference, which is why the callers
		/// pass a ref string.
		/// </summary>
		[DllImport("Kernel32", EntryPoint = "OutputDebugStringA", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi)]
		private static extern void OutputDebugString([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpOutputString);
		/// <summary>
		/// This is the default endpoint for PostEventLog. It can be replaced through
		/// POSTEVENTLOGURL.
		/// </summary>
		private static string mPostEventLogUrl = "https://support.example/services/postel.php";

		//Properties
		public static string POSTEVENTLOGURL {
			get { 
				return mPostEventLogUrl; }
			set { 
				mPostEventLogUrl = value; }
		}

		/// <summary>
		/// Each line gets the date and the time as its first two fields, so values {"a", "b"}
		/// become the record date, time, a, b. The file is opened in append mode and created if it
		/// is missing.
		/// </summary>
		public static void WriteLog(string LogFile, string[] values)
		{
			//writes to log file as CSV with datetime at beginning
			
			WriteDebug((string[])values.Clone());
		    var lsw = new StreamWriter(LogFile, true);
		    // There are two extra slots for the date and time fields.
		    var lstr = new string[values.Length + 1 + 1];
		    lstr[0] = DateTime.Now.ToString("yyyy-MM-dd");
		    lstr[1] = DateTime.Now.ToString("HH:mm:ss");

		    int j = 0;
		    int c = values.Length - 1;
		    for (int i = j; i <= c; i++) {
		        lstr[i + 2] = values[i];
		    }

		    lsw.WriteLine(
                CsvFile.CreateCsvRecord(
                    lstr
                )
            );
		    lsw.Close();
			
		}

		public static void WriteLog(string LogFile, string value)
		{
			var values = new string[1];
			values[0] = value;
			WriteLog(LogFile, values);
		}

		public static void WriteDebug(string[] values)
		{
			var outputstr = CsvFile.CreateCsvRecord(values);
			OutputDebugString(ref outputstr);
		}

		public static void WriteDebug(string value)
		{
			OutputDebugString(ref value);
		}

		public static string FlattenText(string Text)
		{
			// Carriage returns are dropped and line feeds and tabs become spaces, so "a\r\nb"
			// becomes "a b".
			return Text.Replace("\r", "").Replace("\n", " ").Replace("\t", " ");

		}

		public static void WriteFile(string path, string value)
		{
			// An existing file at path is overwritten.
			var w = new StreamWriter(path);
			w.Write(value);
			w.Close();
		}

		public static void WriteExceptionFile(Exception Ex)
		{
			// The file name holds the time to the second, so two writes within the same second go
			// to the same file.
			string path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly ().Location), "ex" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".log");
			WriteExceptionFile(path, Ex);

		}

		public static void WriteExceptionFile(string path, Exception Ex)
		{
			WriteFile(path, GetExceptionText(Ex));
		}

		public static string GetExceptionText(Exception Ex)
		{
			string s = Ex.Message + "\r\n" + Ex.StackTrace;
			if ((Ex.InnerException != null)) {
				// Inner exceptions are appended recursively, each after a blank line.
				s += "\r\n\r\n" + GetExceptionText(Ex.InnerException);
			}

			return s;
		}

		/// <summary>
		/// Builds &lt;ASC&gt;&lt;error&gt;...&lt;/error&gt;&lt;/ASC&gt; with no XML declaration and
		/// adds the machine and user names. Returns the server reply, or "" if the post fails.
		/// Errors while building the XML are not caught.
		/// </summary>
		public static string PostEventLog(string ACNO, string APPCODE, byte MSGTYPE, string MESSAGE, string Value)
		{
			//posts xml eventlog
			string response;
			var xml = new StringBuilder();
			string xmlstr = "";
			string debugstr;
			xmlstr = "";

			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Encoding = Encoding.UTF8;
			settings.Indent = false;
			settings.ConformanceLevel = System.Xml.ConformanceLevel.Auto;
			settings.OmitXmlDeclaration = true;
			XmlWriter Writer = XmlWriter.Create(xml, settings);
			{
				var withBlock = Writer;
				withBlock.WriteStartDocument(false);
				withBlock.WriteStartElement("ASC");
				withBlock.WriteStartElement("error");
				withBlock.WriteElementString("acno", ACNO);
				withBlock.WriteElementString("appcode", APPCODE);
				withBlock.WriteElementString("msgtype", Conversions.ToString(MSGTYPE));
				withBlock.WriteElementString("message", MESSAGE);
				withBlock.WriteElementString("value", Value);
				withBlock.WriteElementString("machinename", Environment.MachineName);
				withBlock.WriteElementString("username", Environment.UserName);
				withBlock.WriteEndElement();
				withBlock.WriteEndElement();
				withBlock.Close();
			}

			xmlstr = xml.ToString();

			try {
				debugstr = "PostEventLog:" + ACNO + "," + Conversions.ToString(MSGTYPE) + "," + APPCODE;
				OutputDebugString(ref debugstr);
				// Failures of the post are reported to the debugger only.
				response = HttpPostXml(POSTEVENTLOGURL, xmlstr);
			} catch (Exception ex) {
				debugstr = "PostEventLog Exception: " + ex.Message;
				OutputDebugString(ref debugstr);
				response = "";
			}

			return response;
		}

		public static string PostEventLog(string ACNO, string APPCODE, ref Exception Ex, string Value)
		{
			// Exceptions are always posted with message type 2.
			return PostEventLog(ACNO, APPCODE, 2, GetExceptionMessage(ref Ex), Value);
		}


		public static string HttpPostXml(string URL, string Payload)
		{
			return LogCommon.HttpPostXml(URL, Payload, false);
		}
		public static string HttpPostXml(string URL, string Payload, bool Compress)
		{
			return LogCommon.HttpPostXml(URL, Payload, Compress, null);
		}
		public static string HttpPostXml(string URL, string Payload, bool DoCompress, System.Collections.Specialized.NameValueCollection headers)
		{
			//posts as XML and returns response
			//turn payload into byte array
			byte[] Buffer = null;
			if (DoCompress) {
				Buffer = Compress(Payload);
			} else {
				// ASCII encoding turns any non-ASCII character into '?'.
				Buffer = System.Text.Encoding.ASCII.GetBytes(Payload);
			}



			// This callback is process-wide for ServicePointManager. It accepts a server
			// certificate only when there are no SSL policy errors.
			ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(ValidateCertificate);

			HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(URL);
			webRequest.Method = "POST";
			webRequest.ContentType = "text/xml";
			if (DoCompress) {
				webRequest.Headers.Add(HttpRequestHeader.ContentEncoding, "gzip");
			}
			if ((headers != null)) {
				webRequest.Headers.Add(headers);
			}

			// The timeout is given in milliseconds, so this is 60 seconds.
			webRequest.Timeout = 60000;

            using (var lrequestStream = new BinaryWriter(webRequest.GetRequestStream())) {
                // Writing a byte array with BinaryWriter sends the raw bytes with no length
                // prefix.
                lrequestStream.Write(Buffer);
            }

            string response;
		    using (var lresponse = (HttpWebResponse)webRequest.GetResponse()) {
                StreamReader responseReader = new StreamReader(lresponse.GetResponseStream());
                response = responseReader.ReadToEnd();
                responseReader.Close();
		    }


			return response;

		}

		public static bool ValidateCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
		{
			return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
		}

		public static byte[] Compress(string Payload)
		{
			//compress input data using gzip

            MemoryStream msCompressed;
		    using (msCompressed = new MemoryStream()) {
                GZipStream zip;
		        // The gzip stream leaves the memory stream open and is disposed first, so its
		        // trailer is written before ToArray reads the buffer.
		        using (zip = new GZipStream(msCompressed, CompressionMode.Compress, true)) {
                    // Payload.Length equals the byte count because ASCII uses one byte per
                    // character.
                    zip.Write(Encoding.ASCII.GetBytes(Payload), 0, Payload.Length);
		        }
		    }

			return msCompressed.ToArray();
		}

		public static string GetExceptionMessage(ref Exception Ex)
		{
			// An exception that was never thrown has no stack trace, so only its message is
			// returned.
			if ((Ex.StackTrace == null)) {
				return Ex.Message;
			}

			return Ex.Message.Replace("\r\n", " ") + " " + Ex.StackTrace;
		}

	}
}

/*
 * Turns one error (numeric code, description, technical description) into an ERROR element with
 * CODE, DESC and TDESC children. XML builds that element in a new document of its own and returns
 * the text, while GetXmlElement builds it in a document the caller supplies, for use inside a
 * larger report.
 */
using System.Xml;
using Microsoft.VisualBasic;
namespace Veltario.Common
{
	public class ASIErrorItem
	{
		public int CODE;
		public string DESCRIPTION;
		public string TECHNICALDESCRIPTION;
		
		public string XML {
			get {
				XmlDocument XmlDoc = new XmlDocument();
				XmlElement XmlElement;
				XmlElement = XmlDoc.CreateElement("ERROR");
				XmlElement.AppendChild(this.CreateElement(ref XmlDoc, "CODE", this.CODE.ToString()));
				XmlElement.AppendChild(this.CreateElement(ref XmlDoc, "DESC", this.DESCRIPTION));
				XmlElement.AppendChild(this.CreateElement(ref XmlDoc, "TDESC", this.TECHNICALDESCRIPTION));
				XmlDoc.AppendChild(XmlElement);
				return XmlDoc.OuterXml;
			}
		}
		
		/// <summary>
		/// Also appends the new ERROR element to the document itself, which throws if the document
		/// already has a root element; callers that nest it elsewhere move it afterwards.
		/// </summary>
		public XmlElement GetXmlElement(ref XmlDocument XmlDoc)
		{
			XmlElement XmlElement;
			
			XmlElement = XmlDoc.CreateElement("ERROR");
			XmlElement.AppendChild(this.CreateElement(ref XmlDoc, "CODE", this.CODE.ToString()));
			XmlElement.AppendChild(this.CreateElement(ref XmlDoc, "DESC", this.DESCRIPTION));
			XmlElement.AppendChild(this.CreateElement(ref XmlDoc, "TDESC", this.TECHNICALDESCRIPTION));
			XmlDoc.AppendChild(XmlElement);
			return XmlElement;
		}
		
		/// <summary>
		/// InnerText escapes markup characters, so values containing "&lt;" or "&amp;" serialize as
		/// text.
		/// </summary>
		private XmlElement CreateElement(ref XmlDocument XmlDoc, string Name, string Value)
		{
			XmlElement XmlElement;
			XmlElement = XmlDoc.CreateElement(Name);
			XmlElement.InnerText = Value;
			return XmlElement;
		}
	}
}

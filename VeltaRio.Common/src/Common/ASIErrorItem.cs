/*
 * Holds one error (code, description and technical description) and writes it as an ERROR element
 * with CODE, DESC and TDESC children. XML builds it in a new document and returns the markup, and
 * GetXmlElement builds the same element in the caller's document.
 */
using System.Xml;

namespace VeltaRio.Common {
	public class ASIErrorItem
	{
		public int CODE;
		public string DESCRIPTION;
		public string TECHNICALDESCRIPTION;

		public ASIErrorItem()
		{
			

		}

		public string XML {
			get
			{
				var doc = new XmlDocument();
				var e = doc.CreateElement("ERROR");
				e.AppendChild(CreateElement(ref doc, "CODE", this.CODE.ToString()));
				e.AppendChild(CreateElement(ref doc, "DESC", this.DESCRIPTION));
				e.AppendChild(CreateElement(ref doc, "TDESC", this.TECHNICALDESCRIPTION));
				doc.AppendChild(e);
				return doc.OuterXml;
			}
		}

		public XmlElement GetXmlElement(ref XmlDocument XmlDoc)
		{
			var e = XmlDoc.CreateElement("ERROR");
			e.AppendChild(CreateElement(ref XmlDoc, "CODE", this.CODE.ToString()));
			e.AppendChild(CreateElement(ref XmlDoc, "DESC", this.DESCRIPTION));
			e.AppendChild(CreateElement(ref XmlDoc, "TDESC", this.TECHNICALDESCRIPTION));
			// The element becomes the root of XmlDoc, so the document passed in must not already
			// have a root element.
			XmlDoc.AppendChild(e);
			return e;
		}

		private XmlElement CreateElement(ref XmlDocument XmlDoc, string Name, string Value)
		{
			XmlElement n = XmlDoc.CreateElement(Name);
			n.InnerText = Value;
			return n;
		}

	}
}

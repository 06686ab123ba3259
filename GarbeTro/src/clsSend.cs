/*
 * Writes the ApplicationArea header element of an outgoing XML message through an XmlWriter that
 * the caller supplies, with every element in the namespace passed as STAR. Most header values are
 * fixed in fields. The task ID, dealer number, dealer country and service message ID come from
 * properties that must be set before CreateApplicationArea is called. CreateApplicationArea writes
 * Sender, then CreationDateTime, then Destination, and closes only the elements it opens, so the
 * caller must position the writer where the header belongs and finish the document itself.
 */
using System;
using System.Text;
using System.Xml;
using System.Windows.Forms;

//***All Messages should be Ascii!!!!
namespace GarbeTro
{
    internal class clsSend
    {
        /// <summary>
        /// These values are written unchanged into every Sender element, while _TaskID and
        /// _DealerNumberID have no initializer and get their values only through their properties.
        /// </summary>
        private string _ComponentID = "VeltaRio DMS";
        private string _ConfirmationCode = "Never";
        private string _CreatorNameCode = "VeltaRio Inc.";
        private string _SenderNameCode = "AS";
        private string _TaskID;
        private string _DealerNumberID;
        private string _DealerCountryCode = "US";
        private string _LanguageCode = "en-US";
        private string _SystemVersion = "V6.6.1";
        private string _ServiceMessageID = string.Empty;

        /// <summary>
        /// A null assignment is stored as an empty string, so the TaskID element is written with
        /// empty text.
        /// </summary>
        internal string SenderTaskID
        {
            set
            {
                if (value == null)
                {
                    _TaskID = string.Empty;
                    return;
                }
                _TaskID = value;
            }
            get { return _TaskID; }
        }

        internal string SenderDealerNumberID
        {
            set
            {
                if (value == null)
                {
                    _DealerNumberID = string.Empty;
                    return;
                }
                _DealerNumberID = value;
            }
            get { return _DealerNumberID; }
        }
        /// <summary>
        /// Setting null replaces the US default with an empty string, not with the default.
        /// </summary>
        internal string SenderDealerCountryCode
        {
            set
            {
                if (value == null)
                {
                    _DealerCountryCode = string.Empty;
                    return;
                }
                _DealerCountryCode = value;
            }
            get { return _DealerCountryCode; }
        }
        /// <summary>
        /// Unlike the other setters, this one stores null as given, and the value is written into
        /// the Destination element.
        /// </summary>
        internal string ServiceMessageID
        {
            set
            {
                _ServiceMessageID = value;
            }
            get { return _ServiceMessageID; }
        }
   
        internal void CreateApplicationArea(XmlWriter writer, string STAR, DateTime current, string DestinationSoftware)
        {
            writer.WriteStartElement("ApplicationArea", STAR);              
            WriteSender(writer, STAR);
            writer.WriteStartElement("CreationDateTime", STAR);
            // The s format gives sortable yyyy-MM-ddTHH:mm:ss text with no time-zone offset, so
            // the value is written exactly as passed in current, without its kind.
            writer.WriteValue(current.ToString("s"));
            writer.WriteEndElement();
            WriteDestination(writer, STAR, DestinationSoftware);
            writer.WriteEndElement();
        }

        private void WriteSender(XmlWriter writer, string starNamespace)
        {
            // Every child is a simple text element written in a fixed order, and the final
            // WriteEndElement closes Sender.
            writer.WriteStartElement("Sender", starNamespace);
            writer.WriteStartElement("ComponentID", starNamespace);
            writer.WriteValue(_ComponentID);
            writer.WriteEndElement();

            writer.WriteStartElement("TaskID", starNamespace);
            writer.WriteValue(_TaskID);
            writer.WriteEndElement();

            writer.WriteStartElement("ConfirmationCode", starNamespace);
            writer.WriteValue(_ConfirmationCode);
            writer.WriteEndElement();

            writer.WriteStartElement("CreatorNameCode", starNamespace);
            writer.WriteValue(_CreatorNameCode);
            writer.WriteEndElement();

            writer.WriteStartElement("SenderNameCode", starNamespace);
            writer.WriteValue(_SenderNameCode);
            writer.WriteEndElement();
			
            writer.WriteStartElement("DealerNumberID", starNamespace);
            writer.WriteValue(_DealerNumberID);
            writer.WriteEndElement();

            writer.WriteStartElement("DealerCountryCode", starNamespace);
            writer.WriteValue(_DealerCountryCode);
            writer.WriteEndElement();

            writer.WriteStartElement("LanguageCode", starNamespace);
            writer.WriteValue(_LanguageCode);
            writer.WriteEndElement();

            writer.WriteStartElement("SystemVersion", starNamespace);
            writer.WriteValue(_SystemVersion);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        private void WriteDestination(XmlWriter writer, string starNamespace, string DestinationSoftware)
		{
			writer.WriteStartElement("Destination", starNamespace);
			writer.WriteStartElement("DestinationNameCode", starNamespace);
			// The destination name code and software code are fixed literals, and only
			// DestinationSoftware changes from call to call.
			writer.WriteValue("FM");
			writer.WriteEndElement();
			writer.WriteStartElement("DestinationSoftwareCode", starNamespace);
			writer.WriteValue("OWS");
			writer.WriteEndElement();
			writer.WriteStartElement("DestinationSoftware", starNamespace);
		    writer.WriteValue(DestinationSoftware);
			writer.WriteEndElement();
			writer.WriteStartElement("ServiceMessageID", starNamespace);
		    writer.WriteValue(_ServiceMessageID);
			writer.WriteEndElement();
			writer.WriteEndElement();
		}
    }
}

/*
 * Holds a dealer code and a SQL server name and maps them to a fixed XML layout: a SetupInfo root
 * containing LocalSetup with BACCode, then SqlSetup with ServerName. ReadXml expects exactly this
 * order and throws XmlException on missing, extra or reordered elements. WriteXml produces the
 * same shape, so a saved file reads back. The setters turn null into an empty string, but a new
 * instance keeps null fields until something is assigned.
 */
namespace SelraVan
{
    using System.Xml;
    using System.Xml.Schema;

    internal class OWSSettings
    {
        #region Private Members

        private const string XML_SETUPINFO = "SetupInfo";
        private const string XML_BACCODE = "BACCode";
        private const string XML_DEALERNAME = "DealerName";
        private const string XML_ADDRESS1 = "Address1";
        private const string XML_ADDRESS2 = "Address2";
        private const string XML_ADDRESS3 = "Address3";
        private const string XML_CITY = "City";
        private const string XML_STATE = "State";
        private const string XML_ZIP = "ZipCode";
        private const string XML_COUNTRY = "Country";
        private const string XML_LANGUAGE = "Language";
        private const string XML_LOCALSETUP = "LocalSetup";
        private const string XML_SECONDARYDEALERID = "BACCode";
        private const string XML_SQLSETUP = "SqlSetup";
        private const string XML_SERVERNAME = "ServerName";

        private string _bacCode;
        private string _serverName;
        /// <summary>
        /// Held in memory only; neither ReadXml nor WriteXml reads or writes it.
        /// </summary>
        private string _dealershipName;

        #endregion

        #region Public Properties

        internal string BACCode
        {
            get { return _bacCode; }
            set
            {
                // Storing an empty string instead of null lets callers use Length without a null
                // check once the value has been set.
                if (value == null)
                {
                    _bacCode = string.Empty;
                    return;
                }
                _bacCode = value;
            }
        }

        internal string ServerName
        {
            get { return _serverName; }
            set
            {
                if(value == null)
                {
                    _serverName = string.Empty;
                    return;
                }
                _serverName = value;
            }
        }

        internal string DealershipName
        {
            get { return _dealershipName; }
            set
            {
                if (value == null)
                {
                    _dealershipName = string.Empty;
                    return;
                }
                _dealershipName = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// No schema is offered, and nothing here validates the XML.
        /// </summary>
        internal XmlSchema GetSchema()
        {
            return null;
        }

        internal void ReadXml(XmlReader reader)
        {
            // Skips to the first content node, so a leading declaration or comment does not break
            // ReadStartElement.
            reader.MoveToContent();

            reader.ReadStartElement(XML_SETUPINFO);
            reader.ReadStartElement(XML_LOCALSETUP);
            // Reads the element's text and moves past its end tag; an element that has child
            // elements throws.
            BACCode = reader.ReadElementString(XML_BACCODE);
            reader.ReadEndElement();

            reader.ReadStartElement(XML_SQLSETUP);
            ServerName = reader.ReadElementString(XML_SERVERNAME);
            reader.ReadEndElement();

            // Closes SetupInfo and leaves the reader after the root.
            reader.ReadEndElement();
        }

        internal void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(XML_SETUPINFO);
            writer.WriteStartElement(XML_LOCALSETUP);
            // An empty value is written as an empty element, which ReadElementString reads back as
            // an empty string.
            writer.WriteElementString(XML_BACCODE, BACCode);
           
            writer.WriteEndElement();

            writer.WriteStartElement(XML_SQLSETUP);
            writer.WriteElementString(XML_SERVERNAME, ServerName);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }
        #endregion
    }
}

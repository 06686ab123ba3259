/*
 * Writes an XML filter document to the given file: a root filter element with a queue-list flag,
 * an empty connection element marked for destroy, an empty receipt ID list, and one criteria set
 * of verb "Show", noun "ServiceProcessingAdvisory", service "OWS Claim Status" and the party value
 * held in BAC. Callers set BAC before calling CreateFile, because the value is read only while the
 * file is written. CreateFile reports the outcome as a boolean and hands any exception to the
 * shared handler instead of throwing.
 */
using System;
using System.Data.SqlClient;
using System.Xml;
using GarbeTro.Common;


namespace GarbeTro
{
    class clsGetStatus
    {
        /// <summary>
        /// Defaults to empty, so an unset BAC produces an empty partyID element rather than leaving
        /// it out.
        /// </summary>
        private string _BAC = string.Empty;

        #region	"	Access Methods"

        internal string BAC
        {
            get { return _BAC; }
            set { _BAC = value; }
        }

        #endregion
        #region "	Private Subroutines"
        /// <summary>
        /// Returns true once the whole document is written and the writer is disposed. Any failure
        /// while creating or writing the file is routed to the handler and returns false.
        /// XmlWriter.Create replaces an existing file of the same name.
        /// </summary>
        internal bool CreateFile(string FileName)
        {
            // Indentation and one attribute per line change only the layout of the file, not its
            // content.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.NewLineOnAttributes = true;

            try
            {
                using (XmlWriter writer = XmlWriter.Create(FileName, settings))
                {
                    writer.WriteStartDocument();
                    // The root binds the "star" prefix to the transport namespace. Later elements
                    // pass only the namespace, so the writer finds that prefix in scope and reuses
                    // it instead of declaring a new one.
                    writer.WriteStartElement("star", "filter", "http://www.starstandards.org/webservices/2005/10/transport");
                    // A null namespace leaves the attribute unqualified, unlike the operation
                    // attributes below.
                    writer.WriteAttributeString("queueListIndicator", null, "true");
                    writer.WriteStartElement("filterConnection", "http://www.starstandards.org/webservices/2005/10/transport");
                    writer.WriteAttributeString("connectionID", null, "");
                    writer.WriteAttributeString("destroy", null, "true");
                    writer.WriteEndElement(); //end filterconnection
                    writer.WriteStartElement("receiptIDs", "http://www.starstandards.org/webservices/2005/10/transport");
                    // receiptID is written with no content, so the file carries an empty receipt
                    // list.
                    writer.WriteStartElement("receiptID", "http://www.starstandards.org/webservices/2005/10/transport");
                    writer.WriteEndElement(); //end receiptID
                    writer.WriteEndElement(); //end receiptIDs
                    writer.WriteStartElement("filterCriteria", "http://www.starstandards.org/webservices/2005/10/transport");
                    writer.WriteStartElement("criteriaList", "http://www.starstandards.org/webservices/2005/10/transport");
                    writer.WriteStartElement("criteria", "http://www.starstandards.org/webservices/2005/10/transport");
                    writer.WriteStartElement("verb", "http://www.starstandards.org/webservices/2005/10/transport");
                    // Passing the namespace here qualifies the attribute, so it is written with
                    // the star prefix.
                    writer.WriteAttributeString("operation", "http://www.starstandards.org/webservices/2005/10/transport", "and");
                    writer.WriteValue("Show");
                    writer.WriteEndElement(); //end verb
                    writer.WriteStartElement("noun", "http://www.starstandards.org/webservices/2005/10/transport");
                    writer.WriteAttributeString("operation", "http://www.starstandards.org/webservices/2005/10/transport", "and");
                    writer.WriteValue("ServiceProcessingAdvisory");
                    writer.WriteEndElement(); //end noun
                    writer.WriteStartElement("serviceID", "http://www.starstandards.org/webservices/2005/10/transport");
                    writer.WriteAttributeString("operation", "http://www.starstandards.org/webservices/2005/10/transport", "and");
                    writer.WriteValue("OWS Claim Status");
                    writer.WriteEndElement(); //end serviceId
                    writer.WriteStartElement("partyID", "http://www.starstandards.org/webservices/2005/10/transport");
                    writer.WriteAttributeString("operation", "http://www.starstandards.org/webservices/2005/10/transport", "and");
                    writer.WriteValue(_BAC);
                    writer.WriteEndElement(); //end partyId
                    writer.WriteEndElement(); //end criteria
                    writer.WriteEndElement(); //end criteriaList
                    writer.WriteEndElement(); //end filterCriteria
                    // Closes the root element; disposing the writer at the end of the using block
                    // then closes the file, even when an exception is thrown.
                    writer.WriteEndElement(); //end star
                    writer.Flush();
                }

            }
            catch (Exception Ex)
            {
                Common.ModComm.HandleException(Ex, "clsGSum");
                return false;
            }
            return true;
        }
        #endregion
    }
}

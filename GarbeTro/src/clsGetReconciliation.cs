/*
 * Writes a request document that asks for a service processing advisory for one dealer and one
 * payment cycle. The caller sets BAC, StartDate and EndDate, and configures AppArea if needed,
 * before calling CreateFile. Those strings are written exactly as given, with no checking or
 * reformatting. CreateFile writes the envelope through XmlHelper, the application area through the
 * clsSend instance, and then the data area. It returns false after passing any exception to
 * ModComm.HandleException.
 */
using System;
using System.Xml;
using GarbeTro.Common;

namespace GarbeTro
{ 
    class clsGetReconciliation
    {
        /// <summary>
        /// Only a getter is exposed, so callers configure this same instance, which CreateFile then
        /// uses to write the application area.
        /// </summary>
        private clsSend _AppArea = new clsSend();
        private string _BAC = string.Empty;
        private string _StartDate = string.Empty;
        private string _EndDate = string.Empty;

        internal clsSend AppArea
        {
            get { return _AppArea; }
        }

        internal string BAC
        {
            get { return _BAC; }
            set { _BAC = value; }
        }

        internal string StartDate 
        {
            get { return _StartDate; }
            set { _StartDate = value; }
        }

        internal string EndDate
        {
            get { return _EndDate; }
            set { _EndDate = value; }
        }

        internal bool CreateFile(string FileName)
        {
            XmlWriterSettings settings = new XmlWriterSettings();

            // Indenting and putting each attribute on its own line change only the layout, not the
            // content.
            settings.Indent = true;
            settings.NewLineOnAttributes = true;
            try
            {
                //Add Document to Process Service
                using (XmlWriter writer = XmlWriter.Create(FileName, settings))
                {
                    // Emits the XML declaration; this must come before any element is written.
                    writer.WriteStartDocument();

                    //Build Header
                    XmlHelper.WriteStarEnvelope("GetServiceProcessingAdvisory"
                                                , "urn:ford/WarrantyClaim/Extended/RepairOrder/v1.0 ..\\BODs\\GetServiceProcessingAdvisory.xsd"
                                                , "5.2.4"
                                                , "Production", writer);

                    //Build Application Area
                    _AppArea.CreateApplicationArea(writer, "http://www.starstandard.org/STAR/5", System.DateTime.Now, "1.0");

                    // The namespace URI passed with each element decides its qualification; the
                    // writer chooses or reuses prefixes for them.
                    writer.WriteStartElement("GetServiceProcessingAdvisoryDataArea", "http://www.starstandard.org/STAR/5");

                        // The Get section carries an empty Expression element from the OAGIS
                        // namespace.
                        writer.WriteStartElement("Get", "http://www.starstandard.org/STAR/5");
                            writer.WriteStartElement("Expression", "http://www.openapplications.org/oagis/9");
                            writer.WriteEndElement();
                        writer.WriteEndElement();
                        
                        writer.WriteStartElement("ServiceProcessingAdvisory", "http://www.starstandard.org/STAR/5");
                            writer.WriteStartElement("ServiceProcessingAdvisoryHeaderExtended", "urn:ford/WarrantyClaim/Extended/ServiceProcessingAdvisory/v1.0");
                                writer.WriteStartElement("DocumentIdentificationGroup", "http://www.starstandard.org/STAR/5");
                                    writer.WriteStartElement("DocumentIdentification", "http://www.starstandard.org/STAR/5");
                                        writer.WriteStartElement("DocumentID", "http://www.starstandard.org/STAR/5");
                                            // The document ID is always the fixed literal
                                            // "Default".
                                            writer.WriteValue("Default");
                                        writer.WriteEndElement();
                                    writer.WriteEndElement();
                                writer.WriteEndElement();

                                writer.WriteStartElement("PaymentCycleEndDate", "http://www.starstandard.org/STAR/5");
                                    // Written as escaped text; an empty EndDate produces an empty
                                    // element rather than leaving the element out.
                                    writer.WriteValue(_EndDate);
                                writer.WriteEndElement();

                                writer.WriteStartElement("DealerParty", "http://www.starstandard.org/STAR/5");
                                    writer.WriteStartElement("PartyID", "http://www.starstandard.org/STAR/5");
                                        writer.WriteValue(_BAC);
                                    writer.WriteEndElement();
                                writer.WriteEndElement();

                                // Unlike PaymentCycleEndDate, this element is in the extension
                                // namespace. clsReadReconciliation matches children by local name,
                                // so it reads both regardless.
                                writer.WriteStartElement("PaymentCycleStartDate", "urn:ford/WarrantyClaim/Extended/ServiceProcessingAdvisory/v1.0");
                                    writer.WriteValue(_StartDate);
                                writer.WriteEndElement();
                            writer.WriteEndElement();
                        writer.WriteEndElement();
                        // After the header and advisory are closed, these two calls close the data
                        // area and then the element left open before it.
                        writer.WriteEndElement();
                    writer.WriteEndElement();

                    writer.Flush();
                }
            }
            catch (Exception e)
            {
                // Failures such as an unwritable path return false. Because the file is created
                // when the writer opens, a partly written file may be left behind.
                ModComm.HandleException(e, "clsGSum");
                return false;
            }
            return true;
        }  
    }
}

/*
 * Writes a STAR GetStandardCodes request document to a file, asking for the code list named by
 * TableName. CreateFile streams the XML in one pass. It writes the envelope from XmlHelper, then
 * the application area from the AppArea sender object, then a data area. That data area holds a
 * fixed token expression and a StandardCodes header with document ID, language and table name, but
 * no line items. Callers fill in AppArea and set TableName before calling CreateFile, which
 * returns true when the file is written and false after an exception has been passed to
 * ModComm.HandleException.
 */
using System;
using System.Xml;
using GarbeTro.Common;

namespace GarbeTro
{
    class clsGetStandardCodes
    {
        /// <summary>
        /// Holds the sender details written into the application area. It is created along with
        /// this object and exposed only through the read-only AppArea property, so callers fill it
        /// in rather than replace it.
        /// </summary>
        clsSend _AppArea = new clsSend();

        internal clsSend AppArea
        {
            get
            {
                return _AppArea;
            }
        }
        string _TableName = string.Empty;

        /// <summary>
        /// Specify a specific codelist, blank is default
        /// </summary>
        internal string TableName
        {
            get
            {
                return _TableName;
            }
            set
            {
                _TableName = value;
            }
        }

        /// <summary>
        /// XmlWriter.Create creates or overwrites FileName. The using block disposes the writer
        /// even when writing fails, and failure is reported only through the false return.
        /// </summary>
        internal bool CreateFile(string FileName)
        {
            XmlWriterSettings Settings = new XmlWriterSettings();
            Settings.Indent = true;
            // Puts each attribute on its own indented line; this changes the layout only, not the
            // content.
            Settings.NewLineOnAttributes = true;

            try
            {
                using (XmlWriter FileWrtr = XmlWriter.Create(FileName, Settings))
                {
                    FileWrtr.WriteStartDocument();

                    // TableName goes to the envelope and is also written into the header below, so
                    // both places carry the same value.
                    XmlHelper.WriteStarEnvelope("GetStandardCodes", "http://www.starstandards.org/STAR/5 ..\\STAR\\Rev5.2.4\\BODs\\Standalone\\GetStandardCodes.xsd", "5.2.4", "Production", FileWrtr, TableName);

                    AppArea.CreateApplicationArea(FileWrtr, "http://www.starstandard.org/STAR/5", DateTime.Now, "1.0");


                    //start GetSatandardCodesDataArea
                    FileWrtr.WriteStartElement("GetStandardCodesDataArea", "http://www.starstandard.org/STAR/5");

                    // Get
                    FileWrtr.WriteStartElement("Get", "http://www.starstandard.org/STAR/5");

                    //expression
                    FileWrtr.WriteStartElement("Expression", "http://www.openapplications.org/oagis/9");

                    // The null namespace writes the attribute without a prefix. The attribute
                    // value and the element text are both the fixed word token.
                    FileWrtr.WriteAttributeString("expressionLanguage", null, "token");

                    FileWrtr.WriteValue("token");

                    // close expression
                    FileWrtr.WriteEndElement();

                    // close Get
                    FileWrtr.WriteEndElement();

                    //start standardCodes
                    FileWrtr.WriteStartElement("StandardCodes", "http://www.starstandard.org/STAR/5");

                    //start StandardCodesHeader
                    FileWrtr.WriteStartElement("StandardCodesHeader", "http://www.starstandard.org/STAR/5");

                    // DocumentIdentification
                    FileWrtr.WriteStartElement("DocumentIdentificationGroup", "http://www.starstandard.org/STAR/5");

                    // DocumentIdentification
                    FileWrtr.WriteStartElement("DocumentIdentification", "http://www.starstandard.org/STAR/5");

                    // DocumentID
                    FileWrtr.WriteStartElement("DocumentID", "http://www.starstandard.org/STAR/5");
                    FileWrtr.WriteValue("Default");

                    // close DocumentID
                    FileWrtr.WriteEndElement();

                    // close DocumentIdentification
                    FileWrtr.WriteEndElement();

                    //close DocumentIdentificationGroup
                    FileWrtr.WriteEndElement();

                    // LanguageCode
                    FileWrtr.WriteStartElement("LanguageCode", "http://www.starstandard.org/STAR/5");
                    FileWrtr.WriteValue("en-US");

                    // close LanguageCode
                    FileWrtr.WriteEndElement();

                    // TableName
                    FileWrtr.WriteStartElement("TableName", "http://www.starstandard.org/STAR/5");
                    // An empty TableName still produces an empty TableName element rather than
                    // leaving the element out.
                    FileWrtr.WriteValue(_TableName);

                    // close TableName
                    FileWrtr.WriteEndElement();

                    //close StandardCodesHeader
                    FileWrtr.WriteEndElement();

                    //start StandardCodesLineItems
                    FileWrtr.WriteStartElement("StandardCodesLineItems", "http://www.starstandard.org/STAR/5");

                    //close StandardCodesLineItems
                    FileWrtr.WriteEndElement();

                    //close standardCodes
                    FileWrtr.WriteEndElement();

                    //close GetSatandardCodesDataArea
                    FileWrtr.WriteEndElement();
                    // The method opens eleven elements and closes twelve. This last close ends an
                    // element that was opened before the data area, by the envelope or
                    // application-area writer.
                    FileWrtr.WriteEndElement();
                    FileWrtr.Flush();
                }
            }
            catch (Exception ex)
            {
                ModComm.HandleException(ex, "clsCla");
                return false;
            }
            return true;
        }
    }
}

/*
 * Reads a STAR ShowStandardCodes response file into memory: the header's generation time, language
 * code and table name, plus one StandCode for each line-item element. LoadFile finds the data area
 * and walks its StandardCodes children. It hands each header to ReadHeader and each line-item
 * group to ReadCodes, which lets StandCode.ReadValues collect that code's value entries. Each load
 * overwrites the header fields but adds to the code list, so a second LoadFile on the same object
 * appends to the codes already held. Results come out as copied arrays through StandardCodeList
 * and ValueList.
 */
using System;
using System.Collections.Generic;
using GarbeTro.Common;
using System.Xml;

namespace GarbeTro
{
    class clsReadStandardCodes
    {
        DateTime _GeneratedDate = DateTime.MinValue;
        /// <summary>
        /// Stays null until the first line item is read. Its keys are insertion positions 0, 1, 2
        /// and so on, assigned in ReadCodes.
        /// </summary>
        Dictionary<int, StandCode> _StandardCodeList = null;

        internal DateTime GeneratedDate
        {
            get
            {
                return _GeneratedDate;
            }
            set
            {
                _GeneratedDate = value;
            }
        }
        string _LanguageCode = string.Empty;

        /// <summary>
        /// Used to determine which code set your receiveing
        /// </summary>
        internal string LanguageCode
        {
            get
            {
                return _LanguageCode;
            }
            set
            {
                _LanguageCode = value;
            }
        }
        string _TableName = string.Empty;

        /// <summary>
        /// Used to id the specific code type being sent/recoeived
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
        /// Returns null before any line item has been read, and otherwise a new array on each call.
        /// The array is fresh, but the StandCode objects in it are the ones held here.
        /// </summary>
        internal StandCode[] StandardCodeList
        {
            get
            {
                if (_StandardCodeList == null)
                {
                    return null;
                }
                StandCode[] SendList = new StandCode[_StandardCodeList.Count];
                _StandardCodeList.Values.CopyTo(SendList, 0);
                return SendList;
            }
        }
        /// <summary>
        /// Returns false in two cases. One is when the file cannot be loaded or parsed, after
        /// reporting through HandleException. The other is when no data area is found, after
        /// passing the document to HandleBod.
        /// </summary>
        internal bool LoadFile(string FileName)
        {
            XmlDocument XDoc = new XmlDocument();

            try
            {
                XDoc.Load(FileName);
                // GetElementsByTagName matches the qualified name, so the data area is tried with
                // the star prefix, then the ns prefix, then no prefix. A file using any other
                // prefix falls through to HandleBod.
                XmlNodeList Nodelist = XDoc.GetElementsByTagName("star:ShowStandardCodesDataArea");

                if (Nodelist.Count < 1)
                {
                    Nodelist = XDoc.GetElementsByTagName("ns:ShowStandardCodesDataArea");
                }

                if (Nodelist.Count < 1)
                {
                    Nodelist = XDoc.GetElementsByTagName("ShowStandardCodesDataArea");
                }

                if (Nodelist.Count > 0)
                {
                    // Every matching data area is read, and children other than StandardCodes are
                    // skipped.
                    foreach (XmlNode DataNode in Nodelist)
                    {
                        foreach (XmlNode ReadNode in DataNode)
                        {
                            switch (ReadNode.LocalName)
                            {
                                case "StandardCodes":
                                    foreach (XmlNode PrntNode in ReadNode)
                                    {
                                        switch (PrntNode.LocalName)
                                        {
                                            case "StandardCodesHeader":
                                                ReadHeader(PrntNode);
                                                break;
                                            case "StandardCodesLineItems":
                                                ReadCodes(PrntNode);
                                                break;
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    ModComm.HandleBod(XDoc, true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                ModComm.HandleException(ex, "clsTransSum");
                return false;
            }
            return true;
        }

        private void ReadHeader(XmlNode Node)
        {
            foreach (XmlNode ReadNode in Node)
            {
                switch (ReadNode.LocalName)
                {
                    // A value that does not parse leaves GeneratedDate at DateTime.MinValue. A
                    // repeated element overwrites the earlier one, so the last occurrence wins.
                    case "DocumentDateTime":
                        // e.g. 2009-12-26T11:59:13.912
                        DateTime DateVal = DateTime.MinValue;

                        if (!DateTime.TryParse(ReadNode.InnerText.ToString(), out DateVal))
                        {
                            DateVal = DateTime.MinValue;
                        }

                        _GeneratedDate = DateVal;
                        break;
                    case "LanguageCode":
                        _LanguageCode = ReadNode.InnerText.ToString();
                        break;
                    case "TableName":
                        _TableName = ReadNode.InnerText.ToString();
                        break;
                }
            }
        }

        /// <summary>
        /// Each StandardCodesLineItems element yields exactly one StandCode. If it has no
        /// recognised children, that StandCode keeps an empty Code and Description.
        /// </summary>
        private void ReadCodes(XmlNode Node)
        {
            if (_StandardCodeList == null)
            {
                _StandardCodeList = new Dictionary<int, StandCode>();
            }

            StandCode Stand = new StandCode();

            foreach (XmlNode ReadNode in Node)
            {
                switch (ReadNode.LocalName)
                {
                    // Both element names feed Code, so when a line item holds both, the later one
                    // in document order wins.
                    case "Code":
                    case "CodeValue":
                        Stand.Code = ReadNode.InnerText.ToString();
                        break;
                    case "CodeDescription":
                        Stand.Description = ReadNode.InnerText.ToString();
                        break;
                    case "Values":
                        Stand.ReadValues(ReadNode);
                        break;
                }
            }

            // Using the current count as the key gives unique, increasing keys: the first code
            // gets 0, the second gets 1, and so on.
            _StandardCodeList.Add(_StandardCodeList.Count, Stand);
        }

        /// <summary>
        /// One code entry: its code, its description and an ordered list of extra values read from
        /// Values elements.
        /// </summary>
        internal class StandCode
        {
            string _Code = string.Empty;

            internal string Code
            {
                get
                {
                    return _Code;
                }
                set
                {
                    _Code = value;
                }
            }

            string _Description = string.Empty;

            internal string Description
            {
                get
                {
                    return _Description;
                }
                set
                {
                    _Description = value;
                }
            }

            Dictionary<int, string> _valueList = new Dictionary<int, string>();

            /// <summary>
            /// Returns a new array of the collected values on each call. The array is empty, not
            /// null, when no Values element was read, because the dictionary is created with the
            /// object.
            /// </summary>
            internal string[] ValueList
            {
                get
                {
                    if (_valueList == null)
                    {
                        return null;
                    }
                    string[] SendList = new string[_valueList.Count];
                    _valueList.Values.CopyTo(SendList, 0);
                    return SendList;
                }
            }

            /// <summary>
            /// Appends rather than replaces, so several Values elements on one line item build up a
            /// single list. CodeValue and CodeSupplementalDescription entries share that list in
            /// the order they appear.
            /// </summary>
            internal void ReadValues(XmlNode Node)
            {
                if (_valueList == null)
                {
                    _valueList = new Dictionary<int, string>();
                }

                foreach (XmlNode ReadNode in Node)
                {
                    switch (ReadNode.LocalName)
                    {
                        case "CodeValue":
                        case "CodeSupplementalDescription":
                            // The key is the count before adding, so the third entry read gets key
                            // 2.
                            _valueList.Add(_valueList.Count, ReadNode.InnerText.ToString());
                            break;
                    }
                }
            }
        }
    }
}

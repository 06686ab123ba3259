using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace GarbeTro
{
	/// <summary>
	/// Xml element to hold the BOD error information
	/// <see cref="ExceptionTracker">ErrorTracking</see> for other Xml data elements that may be
	/// collected and the file to which they are serialized.
	/// </summary>
	internal class BODError : IXmlSerializable
	{
		#region Constants
		private const string XML_ERRORINDEX = "errorIndex";
		private const string XML_DESCRIPTION = "description";
		private const string XML_NOTE = "note";
		private const string XML_DOCUMENTDATETIME = "documentDateTime";
		#endregion //Constants

		private int _errorIndex;
		private string _errorProcessMessage = String.Empty;
		private string _description = String.Empty;
		private string _documentDateTime = String.Empty;
		private DateTime _errorDate;

		#region Init

		/// <summary>
		/// The default constructor
		/// </summary>
		internal BODError()
		{
			// Every field starts at a set empty value, so WriteXml can call Trim on each string
			// without a null check.
			_errorIndex = 0;
			_errorProcessMessage = String.Empty;
			_description = string.Empty;
			_documentDateTime = string.Empty;
			_errorDate = DateTime.MinValue;
		}

		/// <summary>
		/// Reads the XML from the specified reader and creates a new BODError Object
		/// </summary>
		/// <param name="reader">XmlReader pointing to the first character to read.</param>
		internal BODError(XmlReader reader)
		{
			// Defaults are set before ReadXml, so any attribute that is missing or fails to parse
			// still leaves a defined value.
			_errorIndex = 0;
			_errorProcessMessage = String.Empty;
			_description = string.Empty;
			_documentDateTime = string.Empty;
			_errorDate = DateTime.MinValue;

			ReadXml(reader);
		}
		#endregion //Init

		#region public methods
		/// <summary>
		/// Gets the index/id of the error.
		/// </summary>
		public int ErrorIndex
		{
			get
			{
				return _errorIndex;
			}
			set
			{
				_errorIndex = value;
			}
		}

		/// <summary>
		/// Gets/Sets the error process message of an Bod error.
		/// </summary>
		public string ErrorProcessMessage
		{
			get
			{
				return _errorProcessMessage;
			}
			set
			{
				_errorProcessMessage = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of description.
		/// </summary>
		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
				_description = value;
			}
		}

		/// <summary>
		/// Gets/Sets the documentDateTime
		/// </summary>
		public string DocumentDateTime
		{
			get
			{
				// The setter can store null; the getter turns it back into an empty string, so
				// readers never see null.
				if (_documentDateTime == null)
				{
					return string.Empty;
				}
				return _documentDateTime;
			}
			set
			{
				if (value == null)
				{
					_documentDateTime = null;
				}
				else
				{
					// Only this property trims on set; the other string properties store values as
					// given.
					_documentDateTime = value.Trim();
				}
			}
		}

		/// <summary>
		/// Gets/Sets the error date for a Bod Error.
		/// </summary>
		public DateTime ErrorDate
		{
			get
			{
				return _errorDate;
			}
			set
			{
				_errorDate = value;
			}
		}
		#endregion

		#region private methods
		public XmlSchema GetSchema()
		{
			// No schema is supplied; IXmlSerializable expects null here.
			return (null);
		}

		/// <summary>
		/// Serializes a Bod Errors to an XML element.
		/// </summary>
		/// <param name="writer">The XmlWriter stream assigned to the BODError object.</param>
		public void WriteXml(XmlWriter writer)
		{
			// Only attributes are written; the caller opens and closes the surrounding element.
			writer.WriteAttributeString(XML_ERRORINDEX, _errorIndex.ToString());
			// Trim throws if ErrorProcessMessage or Description was set to null, e.g. by ReadXml
			// when that attribute is missing.
			writer.WriteAttributeString("errorProcessMessage", ErrorProcessMessage.Trim());
			writer.WriteAttributeString(XML_DESCRIPTION, this.Description.Trim());
			writer.WriteAttributeString(XML_DOCUMENTDATETIME, DocumentDateTime.Trim());

			// DateTime.MinValue marks "no date" and is written as an empty attribute, and ReadXml
			// turns an empty value back into MinValue.
			if (_errorDate != DateTime.MinValue)
			{
				// ToString uses the current culture, so a file written under one locale may not
				// parse back under another.
				writer.WriteAttributeString("errorDate", _errorDate.ToString());
			}
			else
			{
				writer.WriteAttributeString("errorDate", string.Empty);
			}
		}

		/// <summary>
		/// Deserialize a Bod Errors from an XML element.
		/// </summary>
		/// <param name="reader">stream used for reading from XML data.</param>
		public void ReadXml(XmlReader reader)
		{
			// TryParse sets the field to 0 when it fails, so this assignment only makes the
			// default explicit.
			if (!Int32.TryParse(reader.GetAttribute(XML_ERRORINDEX), out _errorIndex))
			{
				_errorIndex = 0;
			}

			// GetAttribute returns null for a missing attribute, and these setters store that
			// null.
			ErrorProcessMessage = reader.GetAttribute("errorProcessMessage");
			Description = reader.GetAttribute(XML_DESCRIPTION);
			DocumentDateTime = reader.GetAttribute(XML_DOCUMENTDATETIME);

			// A missing or empty errorDate fails to parse and becomes MinValue, matching what
			// WriteXml writes for "no date".
			if (!DateTime.TryParse(reader.GetAttribute("errorDate"), out _errorDate))
			{
				_errorDate = DateTime.MinValue;
			}
		}
		#endregion //private methods
	}

	/// <summary>
	/// Xml element to hold the Exception information
	/// <see cref="ExceptionTracker">ErrorTracking</see> for other Xml data elements that may be
	/// collected and the file to which they are serialized.
	/// </summary>
	internal class GmException : IXmlSerializable
	{
		#region Constants

		private const string XML_EXCEPTIONID = "exceptionID";
		private const string XML_TYPE = "exceptionType";
		private const string XML_MESSAGE = "message";

		#endregion //Constants

		private int _exceptionID;
		private string _type = String.Empty;
		private string _message = String.Empty;
		private string _errorProcessMessage = String.Empty;
		private string _dealerOrderNumber = String.Empty;
		private DateTime _errorDate;
		/// <summary>
		/// Batch is not written or read by WriteXml or ReadXml, so it never appears in the
		/// exceptions file.
		/// </summary>
		private string _batch;

		#region Init

		/// <summary>
		/// The default constructor
		/// </summary>
		internal GmException()
		{
			this._exceptionID = 0;
			this._type = string.Empty;
			this._message = string.Empty;
			this._errorProcessMessage = string.Empty;
			this._dealerOrderNumber = string.Empty;
			_errorDate = DateTime.MinValue;
			_batch = string.Empty;
		}

		/// <summary>
		/// Reads the XML from the specified reader and creates a new GmException Object
		/// </summary>
		/// <param name="reader">XmlReader pointing to the first character to read.</param>
		internal GmException(XmlReader reader)
		{
			_exceptionID = 0;
			_type = string.Empty;
			_message = string.Empty;
			_errorProcessMessage = string.Empty;
			_dealerOrderNumber = string.Empty;
			_errorDate = DateTime.MinValue;
			_batch = string.Empty;

			ReadXml(reader);
		}

		#endregion //Init

		#region public methods

		/// <summary>
		/// Index/id of the error.
		/// </summary>
		public int ExceptionID
		{
			get
			{
				return this._exceptionID;
			}
			set
			{
				this._exceptionID = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the exception type.
		/// </summary>
		public string ExceptionType
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		/// <summary>
		/// Gets or sets the error message.
		/// </summary>
		public string Message
		{
			get
			{
				return this._message;
			}
			set
			{
				this._message = value;
			}
		}

		/// <summary>
		/// Gets/Sets the error process message of an exception.
		/// </summary>
		public string ErrorProcessMessage
		{
			get
			{
				return this._errorProcessMessage;
			}
			set
			{
				this._errorProcessMessage = value;
			}
		}

		/// <summary>
		/// Gets/Sets the dealer order number for a particular exception.
		/// </summary>
		public string DealerOrderNumber
		{
			get
			{
				return this._dealerOrderNumber;
			}
			set
			{
				this._dealerOrderNumber = value;
			}
		}

		/// <summary>
		/// Gets or sets the error date of an exception.
		/// </summary>
		public DateTime ErrorDate
		{
			get
			{
				return _errorDate;
			}
			set
			{
				_errorDate = value;
			}
		}

		public string Batch
		{
			get
			{
				return _batch;
			}
			set
			{
				_batch = value;
			}
		}

		#endregion //public methods

		#region private methods

		public XmlSchema GetSchema()
		{
			return (null);
		}

		/// <summary>
		/// Serializes a Web exception to an XML element.
		/// </summary>
		/// <param name="writer">The XmlWriter stream assigned to the GmException object.</param>
		public void WriteXml(XmlWriter writer)
		{
			// As with BODError, a null string property, e.g. from a missing attribute in ReadXml,
			// makes Trim throw.
			writer.WriteAttributeString(XML_EXCEPTIONID, _exceptionID.ToString());
			writer.WriteAttributeString(XML_TYPE, ExceptionType.Trim());
			writer.WriteAttributeString(XML_MESSAGE, Message.Trim());
			writer.WriteAttributeString("errorProcessMessage", ErrorProcessMessage.Trim());
			writer.WriteAttributeString("dealerOrderNumber", DealerOrderNumber.Trim());

			// MinValue means "no date" and is written as an empty attribute, as BODError does.
			if (_errorDate == DateTime.MinValue)
			{
				writer.WriteAttributeString("errorDate", string.Empty);
			}
			else
			{
				writer.WriteAttributeString("errorDate", _errorDate.ToString());
			}
		}

		/// <summary>
		/// Deserialize a Web exception from an XML element.
		/// </summary>
		/// <param name="reader">stream used for reading from XML data.</param>
		public void ReadXml(XmlReader reader)
		{
			// A missing or non-numeric id reads back as 0.
			if (!Int32.TryParse(reader.GetAttribute(XML_EXCEPTIONID), out _exceptionID))
			{
				_exceptionID = 0;
			}

			ExceptionType = reader.GetAttribute(XML_TYPE);
			Message = reader.GetAttribute(XML_MESSAGE);
			ErrorProcessMessage = reader.GetAttribute("errorProcessMessage");
			DealerOrderNumber = reader.GetAttribute("dealerOrderNumber");

			if (!DateTime.TryParse(reader.GetAttribute("errorDate"), out _errorDate))
			{
				_errorDate = DateTime.MinValue;
			}
		}
		#endregion //private methods
	}
}

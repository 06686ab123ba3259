#define TRACE
using System;
using System.Text;
using System.Xml;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using GarbeTro.Common;
using Star.TradingObjects.PribeZo.SYBEVIA;

namespace GarbeTro
{
	///************************************************************************
	/// <summary>This class is used to transmit messages and receive one or more responses. 
	/// </summary>
	///************************************************************************
	internal class Transmitter
	{
        #region Instance Variables
        private string _MessageType = string.Empty;
        private string _SenderRoutingId = string.Empty;
        private string _DestinationRoutingId = string.Empty;
        private string _Method = string.Empty;
        private string _STARMSURL = string.Empty;
        private string _ContentType = String.Empty;
        private int _Timeout;
        private Encoding _Encoding;
        private bool _AcceptGzip;
        #endregion

        #region Properties
        /// <summary>
        /// Message type
        /// </summary>
        internal string MessageType
        {
            get
            {
                return _MessageType;
            }
            set
            {
                _MessageType = value;
            }
        }

        /// <summary>
        /// Sender routing Id
        /// </summary>
        internal string SenderRoutingId
        {
            get
            {
                return _SenderRoutingId;
            }
            set
            {
                _SenderRoutingId = value;
            }
        }

        /// <summary>
        /// Destination routing Id
        /// </summary>
        internal string DestinationRoutingId
        {
            get
            {
                return _DestinationRoutingId;
            }
            set
            {
                _DestinationRoutingId = value;
            }
        }



        /// <summary>
        /// Http Method
        /// </summary>
        internal string Method
        {
            get
            {
                return _Method;
            }
            set
            {
                _Method = value;
            }
        }

        /// <summary>
        /// Http Timeout
        /// </summary>
        internal int Timeout
        {
            get
            {
                return _Timeout;
            }
            set
            {
                _Timeout = value;
            }
        }

        /// <summary>
        /// STARMS URL
        /// </summary>
        internal string STARMSURL
        {
            get
            {
                return _STARMSURL;
            }
            set
            {
                _STARMSURL = value;
            }
        }

        /// <summary>
        /// Http Content Type
        /// </summary>
        internal string ContentType
        {
            get
            {
                return _ContentType;
            }
            set
            {
                _ContentType = value;
            }
        }

        /// <summary>
        /// Http encoding
        /// </summary>
        internal Encoding Encoding
        {
            get
            {
                return _Encoding;
            }
            set
            {
                _Encoding = value;
            }
        }

        /// <summary>
        /// Accept GZIPped response
        /// </summary>
        internal bool AcceptGzip
        {
            get
            {
                return _AcceptGzip;
            }
            set
            {
                _AcceptGzip = value;
            }
        }
        #endregion

        #region Constructor
        public Transmitter()
        {
            Initialize();
        }

        #endregion

        #region Instance Methods
        /// <summary>
        /// Initialize settings
        /// </summary>
        private void Initialize()
        {
            // Default endpoint and settings for a new instance. ClsCommunications overrides the
            // URL and AcceptGzip before each send, so these defaults matter only to callers that
            // do not.
            this.STARMSURL = "https://203.0.113.10:30006/starms/default.aspx";
            // The value is in milliseconds, so 90000 gives the whole request 90 seconds before a
            // WebException reports a timeout.
            this.Timeout = 90000;
            this.Method = "POST";
            this.ContentType = "text/xml; charset=utf-8";
            this.Encoding = System.Text.Encoding.UTF8;
            this.AcceptGzip = true;
        }

        /// <summary>
        /// This method transmits a message to STAR and expects and returns one or more responses.
        /// </summary>
        public R Transmit<T,R>(T request)
        {
            HttpWebRequest req = null;
            HttpWebResponse res = null;
            string xmlResponse;
            byte[] buffer;
            R retval = default(R);
            string strRequest;

            // Serializing before the connection is set up means an unserializable request fails
            // without any network traffic.
            try
            {
                strRequest = Serialize<T>(request);
            }
            catch (Exception e)
            {
                throw new Exception("Unable to parse request data: "+ e.Message.ToString(), e);
            }


            // The validation callback is set on ServicePointManager, so it applies process-wide to
            // every HTTPS request, not just this one. It is removed before it is added, so it stands
            // once however often this runs, and Delegate.Combine keeps any other callback registered.
            System.Net.ServicePointManager.ServerCertificateValidationCallback =
                (System.Net.Security.RemoteCertificateValidationCallback)System.Delegate.Combine(System.Delegate.Remove(System.Net.ServicePointManager.ServerCertificateValidationCallback, new System.Net.Security.RemoteCertificateValidationCallback(RemoteValidationCallback)), new System.Net.Security.RemoteCertificateValidationCallback(RemoteValidationCallback)); 
            req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(STARMSURL);
            req.Timeout = Timeout;
            req.Method = Method;
            req.ContentType = ContentType;
            // With GZip decompression on, the framework adds the Accept-Encoding header and
            // transparently unpacks a compressed body before it is read.
            if (AcceptGzip)
                req.AutomaticDecompression = DecompressionMethods.GZip;
            // ContentLength must equal the encoded byte count, not the string length. For example,
            // "é" is one char but two UTF-8 bytes.
            buffer = Encoding.GetBytes(strRequest);
            req.ContentLength = buffer.Length;
            // These three headers carry the routing. They are sent even when the values are empty
            // strings.
            req.Headers.Add("MESSAGETYPE", MessageType);
            req.Headers.Add("SENDERROUTINGID", SenderRoutingId);
            req.Headers.Add("DESTINATIONROUTINGID", DestinationRoutingId);


            using (Stream stm = req.GetRequestStream())
            {
                stm.Write(buffer, 0, buffer.Length);
            }

            res = (HttpWebResponse)req.GetResponse();

            // The reply is always decoded as UTF-8, whatever the Encoding property is set to.
            using (var sr = new StreamReader(res.GetResponseStream(), System.Text.Encoding.UTF8))
            {
                xmlResponse = sr.ReadToEnd();
            }

            try
            {
                retval = Deserialize<R>(xmlResponse);
            }
            catch (Exception e)
            {
                // The raw reply text goes into the message so a non-XML reply, such as an HTML
                // error page, can be seen when parsing fails.
                throw new Exception("Unable to parse response data.\r\nData : " + xmlResponse, e);
            }
            return retval;
        }
        #endregion

        #region Class Methods
        /// <summary>
        /// Generics method used to deserialize xml into a STAR object based on the referenced type
        /// </summary>
        /// <typeparam name="T">Generic Type</typeparam>
        /// <param name="input">Input xml string</param>
        /// <returns>deserialized object</returns>
        public static T Deserialize<T>(string input)
        {
            T t = default(T);
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(T));
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(new System.IO.MemoryStream()))
            {
                var ms = (System.IO.MemoryStream)sw.BaseStream;
                sw.Write(input);
                sw.Flush();
                // Rewinds the stream after the write, otherwise Deserialize would start at the end
                // and find no root element.
                ms.Position = 0;

                t = (T)ser.Deserialize(ms);
                sw.Close();
            }

            return t;
        }

        /// <summary>
        /// Serialize STAR objects based on type
        /// </summary>
        /// <typeparam name="T">Generic Type</typeparam>
        /// <param name="input">Object to be serialized</param>
        /// <returns>serialized string</returns>
        public static string Serialize<T>(T input)
        {
            string result = String.Empty;
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(T));
            using (System.IO.MemoryStream mem = new System.IO.MemoryStream())
            {
                ser.Serialize(mem, input);
                // Rewinds the stream so the reader starts at the first byte written.
                mem.Position = 0;
                using (System.IO.StreamReader sr = new System.IO.StreamReader(mem))
                {
                    result = sr.ReadToEnd();
                    sr.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// STARMS client remote certificate validation callback.
        /// Accepts the cert only when the platform reports no SSL policy errors
        /// </summary>
        private static bool RemoteValidationCallback(object sender,
                  System.Security.Cryptography.X509Certificates.X509Certificate certificate,
                  System.Security.Cryptography.X509Certificates.X509Chain chain,
                  System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            // Any chain, name or availability error rejects the connection.
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }
        #endregion
    }


        
}

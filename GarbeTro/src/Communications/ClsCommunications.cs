/*
 * Sends a business document read from an XML file to the remote message service and writes the
 * reply's payload to another file. It returns true only when the exchange and the write finish
 * without an exception. Communications builds a Transmitter whose routing headers come from the
 * configured BAC code and whose endpoint comes from the ProdEnvironment and StarmsUrl settings. It
 * wraps the loaded document in a request with metadata and calls Transmit. Failures become dialogs
 * or go to ModComm.HandleException; none are rethrown.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using System.Net;
using System.Globalization;
using GarbeTro.Common;
using Star.TradingObjects.PribeZo.SYBEVIA;

namespace GarbeTro.Communications
{
    internal static class ClsCommunications
    {

        /// <summary>
        /// STARMS Communications wrapper
        /// </summary>
        internal static bool Communications(string inputFile, string outputFile, string messageType, string bodElementName,
            string version)
        {
            Transmitter transmitter;
            StringBuilder dealerCode;
            int codeIndex;
            bool prodEnvironment;
            StringBuilder siteCode;
            string messageName;
            XmlDocument bod;
            FOWSResponseType response;
            TextWriter writer;
            FOWSRequestType request;
            string result;
            TextWriter writer2;
            bool boolReturn = false;

            try
            {
                transmitter = new Transmitter();
                transmitter.MessageType = messageType;

                dealerCode = new StringBuilder("FOWS");
                // The routing and site codes are the part of BACCode before the first '!'; for
                // example "12345!X" gives index 5, site code "12345" and sender id "FOWS12345".
                // With no '!', IndexOf returns -1, Substring throws, and the general catch returns
                // false.
                codeIndex = OWSConfigManager.Settings.BACCode.IndexOf('!');
                dealerCode.Append(OWSConfigManager.Settings.BACCode.Substring(0, codeIndex).Replace("!", "").Trim());
                transmitter.SenderRoutingId = dealerCode.ToString();
                transmitter.DestinationRoutingId = "FOWS";

                prodEnvironment = true;
                // A missing or unparseable ProdEnvironment setting counts as production: TryParse
                // sets its out value to false on failure, so it is reset to true here. The same
                // flag also picks the Environment value in the request metadata below.
                if (!Boolean.TryParse(System.Configuration.ConfigurationManager.AppSettings["ProdEnvironment"], out prodEnvironment))
                {
                    prodEnvironment = true;
                }
                if (prodEnvironment)
                    transmitter.STARMSURL = "https://starms.vendor.example/starms/default.aspx";
                else
                    transmitter.STARMSURL = "https://203.0.113.10:30006/starms/default.aspx";
                // A StarmsUrl setting sends the messages to that address instead.
                if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["StarmsUrl"]))
                    transmitter.STARMSURL = System.Configuration.ConfigurationManager.AppSettings["StarmsUrl"];

                // Turns off the gzip decompression that the Transmitter constructor enables by
                // default.
                transmitter.AcceptGzip = false;


                // create BOD
                request = new FOWSRequestType();
                request.FOWSMeta = new FOWSMetaType();
                siteCode = new StringBuilder();
                siteCode.Append(OWSConfigManager.Settings.BACCode.Substring(0, codeIndex).Replace('!', ' ').Trim());
                messageName = string.Empty;
                // An unlisted messageType leaves MessageName empty; the request is still sent,
                // with the raw messageType in the MESSAGETYPE header.
                switch (messageType)
                {
                    case "ClaimStatus":
                        messageName = "v1/ClaimStatus";
                        break;
                    case "ClaimReconciliation":
                        messageName = "v1/ClaimReconciliation";
                        break;
                    case "GetDamageCodes":
                        messageName = "v1/GetDamageCodes";
                        break;
                    case "GetCustomerConcernCodes":
                        messageName = "v1/GetCustomerConcernCodes";
                        break;
                    case "GetConditionCodes":
                        messageName = "v1/GetConditionCodes";
                        break;
                    case "TransmitWarrantyClaim":
                        messageName = "v1/TransmitWarrantyClaim";
                        break;
                }
                request.FOWSMeta.FordSiteCode = siteCode.ToString();
                request.FOWSMeta.BODElementName = bodElementName;
                request.FOWSMeta.BODElementNamespace = "http://www.starstandard.org/STAR/5";
                request.FOWSMeta.Version = version;
                request.FOWSMeta.MessageName = messageName;
                if (prodEnvironment)
                    request.FOWSMeta.Environment = EnvironmentTypeEnum.Prod;
                else
                    request.FOWSMeta.Environment = EnvironmentTypeEnum.Test;

                bod = new XmlDocument();
                // With no resolver, DTDs and external entities referenced by the input file are
                // not fetched while it loads; a missing or malformed file throws and the method
                // returns false.
                bod.XmlResolver = null;
                bod.Load(inputFile);
                // The loaded root element becomes the request's any-element content, so the
                // document is serialized inside the request envelope as it stands.
                request.Any = bod.DocumentElement;

                response = transmitter.Transmit<FOWSRequestType, FOWSResponseType>(request);
                // A response with no payload element writes no output file, yet the method still
                // returns true.
                if (response.Any != null)
                {
                    writer = new StreamWriter(outputFile);
                    writer.WriteLine(response.Any.OuterXml.ToString(CultureInfo.InvariantCulture));
                    writer.Close();
                }
                boolReturn = true;
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                // SOAP faults are sorted by their exact trimmed message text: the credential and
                // authorization messages show dialogs, and every other message, server errors
                // included, goes to HandleException.
                if (ex.Message.ToString(CultureInfo.InvariantCulture).Trim() == "Forbidden")
                {
                    FormManager.ShowMessageDialog("Username/Password Error", false, false,
                        "The username or password was entered incorrectly.  Click OK to try again.", null);
                }
                else
                {
                    if (ex.Message.Trim() == "Internal server error.")
                        ModComm.HandleException(ex, "Communications", true);
                    else
                    {
                        if (ex.Message.Trim() == "The security token could not be authenticated or authorized.")
                        {
                            FormManager.ShowMessageDialog("User Not Authorized", false, false,
                                "The user is not authorized to use the resource.", null);
                        }
                        else
                            ModComm.HandleException(ex, "Communications", true);
                    }
                }
                boolReturn = false;
            }
            catch (WebException wex)
            {
                // When the server answered with an error status, its body is written to outputFile
                // in place of a payload, overwriting any earlier file, and the method still
                // returns false.
                if (wex.Response != null)
                {
                    using (StreamReader srResult = new StreamReader(wex.Response.GetResponseStream()))
                    {
                        result = srResult.ReadToEnd();
                    }
                    writer2 = new StreamWriter(outputFile);
                    writer2.WriteLine(result);
                    writer2.Close();
                }
                else if (wex.Message.Contains("timed out") || wex.Message.Contains("Timeout"))
                {
                    // A WebException without a response counts as a timeout only when its message
                    // contains "timed out" or "Timeout"; other wording goes to HandleException.
                    FormManager.ShowMessageDialog("Communications Timed Out", false, false, 
                        "The Communications with Ford timed out.  Please try resending the transaction.", null);
                }
                else
                    ModComm.HandleException(wex, "Communications", true);

				boolReturn = false;
            }
            catch (Exception ex)
            {
                ModComm.HandleException(ex, "Communications", true);
				
				boolReturn = false;
            }
            return boolReturn;
        }
    }
}

// Stands in for the manufacturer's warranty message service (STARMS). The program posts FOWSRequest envelopes
// to it (Transmitter.cs, ClsCommunications.cs); this file is the HTTP endpoint: it reads the envelope, hands the
// payload BOD to the handler for its message type and wraps the reply BOD in a FOWSResponse envelope.
//
// Usage: Starms [port] [stateFolder] [codesFile]
//   or the environment variables STARMS_PORT, STARMS_STATE, STARMS_CODES (arguments win).
//   Defaults: 8470, ./starms-state, codes.xml beside the binary. It listens on http://127.0.0.1:<port>/ and
//   accepts any path, e.g. http://127.0.0.1:8470/starms/default.aspx (the program's StarmsUrl setting).
using System.Globalization;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace StarmsStandIn
{
    /// <summary>
    /// The listener and the message-type dispatch.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Namespace of the FOWSRequest/FOWSResponse envelopes (FOWSObjects.cs).
        /// </summary>
        internal static readonly XNamespace Fows = "http://www.vendor.example/star/fows";

        private static ClaimStore _store;
        private static CodeLists _codes;

        internal static int Main(string[] args)
        {
            string port = Setting(args, 0, "STARMS_PORT", "8470");
            string state = Setting(args, 1, "STARMS_STATE", Path.Combine(Directory.GetCurrentDirectory(), "starms-state"));
            string codes = Setting(args, 2, "STARMS_CODES", Path.Combine(AppContext.BaseDirectory, "codes.xml"));

            _store = new ClaimStore(state);
            _codes = CodeLists.Load(codes);

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(port, CultureInfo.InvariantCulture) + "/");
            listener.Start();
            Console.WriteLine("STARMS stand-in listening on http://127.0.0.1:{0}/ (state {1}, codes {2})", port, state, codes);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("{0:s} error: {1}", DateTime.Now, ex);
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        /// <summary>
        /// Argument <paramref name="index"/>, else the environment variable, else the default.
        /// </summary>
        private static string Setting(string[] args, int index, string variable, string fallback)
        {
            if (args.Length > index && args[index].Length > 0)
            {
                return args[index];
            }
            string value = Environment.GetEnvironmentVariable(variable);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        /// <summary>
        /// Reads one request and writes one FOWSResponse. Every reply, faults included, goes back with status 200,
        /// so the program deserializes it and writes the payload to its response file.
        /// </summary>
        private static void Answer(HttpListenerContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }

            string messageType = context.Request.Headers["MESSAGETYPE"] ?? string.Empty;
            XElement payload;
            try
            {
                payload = Handle(messageType, body);
            }
            catch (FormatException ex)
            {
                payload = Replies.Fault("soapenv:Client", ex.Message);
            }
            catch (Exception ex)
            {
                payload = Replies.Fault("soapenv:Server", ex.Message);
            }
            Console.WriteLine("{0:s} {1} from {2}: {3}", DateTime.Now, messageType, context.Request.Headers["SENDERROUTINGID"], payload.Name.LocalName);

            var reply = new XDocument(new XDeclaration("1.0", "utf-8", null), new XElement(Fows + "FOWSResponse", payload));
            byte[] bytes;
            using (var memory = new MemoryStream())
            {
                using (var writer = new StreamWriter(memory, new UTF8Encoding(false)))
                {
                    reply.Save(writer);
                }
                bytes = memory.ToArray();
            }
            context.Response.StatusCode = 200;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Opens the envelope and answers its payload. The message type is the MESSAGETYPE header, or the part of
        /// FOWSMeta/MessageName after "v1/" when the header is missing.
        /// </summary>
        private static XElement Handle(string messageType, string body)
        {
            XDocument envelope;
            try
            {
                envelope = XDocument.Parse(body);
            }
            catch (System.Xml.XmlException ex)
            {
                throw new FormatException("The request is not XML: " + ex.Message);
            }
            if (envelope.Root.Name != Fows + "FOWSRequest")
            {
                throw new FormatException("The request is not a FOWSRequest envelope.");
            }
            XElement meta = envelope.Root.Element(Fows + "FOWSMeta");
            if (messageType.Length == 0 && meta != null)
            {
                string name = (string)meta.Element(Fows + "MessageName") ?? string.Empty;
                messageType = name.Substring(name.IndexOf('/') + 1);
            }
            XElement bod = envelope.Root.Elements().FirstOrDefault(e => e.Name != Fows + "FOWSMeta");
            if (bod == null)
            {
                throw new FormatException("The envelope carries no BOD.");
            }

            switch (messageType)
            {
                case "TransmitWarrantyClaim":
                    List<KeptClaim> claims = ClaimReader.ReadRepairOrders(bod, DateTime.Now);
                    _store.Keep(claims);
                    return Replies.Acknowledge(claims);
                case "ClaimStatus":
                    string statusBac = Dealer(Xml.Text(Xml.First(bod, "partyID")));
                    return Replies.Status(statusBac, _store.ForDealer(statusBac));
                case "ClaimReconciliation":
                    XElement dealer = Xml.First(bod, "DealerParty");
                    string bac = Dealer(Xml.Text(Xml.Child(dealer, "PartyID")));
                    return Replies.Reconciliation(bac, Xml.Text(Xml.First(bod, "PaymentCycleStartDate")),
                                                  Xml.Text(Xml.First(bod, "PaymentCycleEndDate")), _store.ForDealer(bac));
                case "GetCustomerConcernCodes":
                case "GetConditionCodes":
                case "GetDamageCodes":
                    return Replies.StandardCodes(_codes.For(messageType));
                default:
                    throw new FormatException("Unknown message type '" + messageType + "'.");
            }
        }

        /// <summary>
        /// The dealer a status or reconciliation request asks for; a request without one gets a fault.
        /// </summary>
        private static string Dealer(string bac)
        {
            if (bac.Length == 0)
            {
                throw new FormatException("The request names no dealer (partyID / DealerParty/PartyID).");
            }
            return bac;
        }
    }
}

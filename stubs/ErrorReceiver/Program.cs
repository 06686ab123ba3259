// Stands in for the vendor's receivers that the common library posts to: the error report of
// ASIErrorSubmit.Send (http://post.example/webrequests/default.aspx) and the event log of
// LogCommon.PostEventLog (https://support.example/services/postel.php). It listens on
// http://127.0.0.1:<port>/, takes a POST to any path, keeps its body as it came, in the folder as
// 000001.post, 000002.post, ..., and answers 200 "OK". Other methods get 405.
//
// Usage: ErrorReceiver [port] [folder]
//   or the environment variables ERRORRECEIVER_PORT, ERRORRECEIVER_FOLDER (arguments win).
//   Defaults: 8475, ./errorreceiver-posts.
// Library settings: appSettings key ASIErrorSubmitUrl = http://127.0.0.1:<port>/webrequests/default.aspx,
// LogCommon.POSTEVENTLOGURL = http://127.0.0.1:<port>/services/postel.php.
using System.Globalization;
using System.Net;
using System.Text;

namespace ErrorReceiverStandIn
{
    /// <summary>
    /// The listener; each POST body goes to the next numbered file.
    /// </summary>
    internal static class Program
    {
        internal static int Main(string[] args)
        {
            string port = Setting(args, 0, "ERRORRECEIVER_PORT", "8475");
            string folder = Setting(args, 1, "ERRORRECEIVER_FOLDER", Path.Combine(Directory.GetCurrentDirectory(), "errorreceiver-posts"));
            Directory.CreateDirectory(folder);
            int count = Directory.GetFiles(folder, "*.post").Length;

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(port, CultureInfo.InvariantCulture) + "/");
            listener.Start();
            Console.WriteLine("Error receiver stand-in listening on http://127.0.0.1:{0}/ (posts kept in {1})", port, folder);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    if (context.Request.HttpMethod != "POST")
                    {
                        context.Response.StatusCode = 405;
                        continue;
                    }
                    count++;
                    string file = Path.Combine(folder, count.ToString("000000", CultureInfo.InvariantCulture) + ".post");
                    using (var output = File.Create(file))
                    {
                        context.Request.InputStream.CopyTo(output);
                    }
                    Console.WriteLine("{0:s} {1} {2} ({3}) -> {4}", DateTime.Now, context.Request.HttpMethod, context.Request.Url.AbsolutePath, context.Request.ContentType, file);

                    byte[] reply = Encoding.ASCII.GetBytes("OK");
                    context.Response.StatusCode = 200;
                    context.Response.ContentType = "text/plain";
                    context.Response.ContentLength64 = reply.Length;
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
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
    }
}

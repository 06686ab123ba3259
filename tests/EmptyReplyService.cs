/*
 * Starts an HTTP listener on a free loopback port that answers every request with an empty
 * FOWSResponse document. It then points the program at a temporary copy of its configuration whose
 * StarmsUrl is that listener's address. Dispose restores the original configuration, closes the
 * listener and deletes the copy, so only calls made inside its using block get the empty reply.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace GarbeTro.Tests
{
	/// <summary>
	/// While it lives, the program's StarmsUrl points at a service on this machine that answers every
	/// request with a FOWSResponse that carries no payload.
	/// </summary>
	internal sealed class EmptyReplyService : IDisposable
	{
		private readonly HttpListener _listener = new HttpListener();
		private readonly string _configuration = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
		private readonly string _emptyConfiguration = Path.GetTempFileName();

		internal EmptyReplyService()
		{
			// Port 0 lets the system choose a free port; the probe stops again so HttpListener can
			// take that port.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
			probe.Stop();
			_listener.Prefixes.Add(url);
			_listener.Start();
			_listener.BeginGetContext(Answer, null);
			// Replace swaps every occurrence of the current StarmsUrl text in the config file for
			// the listener's URL and leaves the rest as it is.
			File.WriteAllText(_emptyConfiguration, File.ReadAllText(_configuration).Replace(ConfigurationManager.AppSettings["StarmsUrl"], url));
			ProgramFolder.Configure(_emptyConfiguration);
		}

		private void Answer(IAsyncResult result)
		{
			HttpListenerContext context;
			try
			{
				context = _listener.EndGetContext(result);
			}
			catch (ObjectDisposedException)
			{
				// Closing the listener in Dispose completes the pending request; EndGetContext
				// then throws and the callback ends without queueing another.
				return;
			}
			catch (HttpListenerException)
			{
				return;
			}
			// The next request is queued before this one is answered, so the listener keeps
			// accepting.
			_listener.BeginGetContext(Answer, null);
			byte[] reply = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><FOWSResponse xmlns=\"http://www.vendor.example/star/fows\" />");
			context.Response.ContentType = "text/xml; charset=utf-8";
			context.Response.OutputStream.Write(reply, 0, reply.Length);
			context.Response.Close();
		}

		public void Dispose()
		{
			ProgramFolder.Configure(_configuration);
			_listener.Close();
			File.Delete(_emptyConfiguration);
		}
	}
}

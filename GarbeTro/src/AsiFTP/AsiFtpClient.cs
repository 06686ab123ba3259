using System;
using System.IO;
using System.Net;

namespace AsiFTP
{
	/// <summary>
	/// Uploads files to an FTP server (the framework's FtpWebRequest).
	/// </summary>
	internal class AsiFtpClient
	{
		/// <summary>
		/// Gets/Sets the server, as a host name or host:port.
		/// </summary>
		internal string Server { get; set; }

		internal string Username { get; set; }

		internal string Password { get; set; }

		/// <summary>
		/// Gets/Sets the time allowed for each request, in seconds.
		/// </summary>
		internal int Timeout { get; set; }

		/// <summary>
		/// Logs in by listing the server's folder; throws a WebException when the server refuses.
		/// </summary>
		internal void Login()
		{
			FtpWebRequest request = CreateRequest(string.Empty, WebRequestMethods.Ftp.ListDirectory);
			request.GetResponse().Close();
		}

		/// <summary>
		/// Uploads the file under its name to the server's folder.
		/// </summary>
		internal void Upload(string fileName)
		{
			FtpWebRequest request = CreateRequest(Path.GetFileName(fileName), WebRequestMethods.Ftp.UploadFile);
			using (Stream output = request.GetRequestStream())
			using (FileStream input = File.OpenRead(fileName))
			{
				input.CopyTo(output);
			}
			request.GetResponse().Close();
		}

		/// <summary>
		/// Nothing stays open between requests.
		/// </summary>
		internal void Close()
		{
		}

		private FtpWebRequest CreateRequest(string fileName, string method)
		{
			FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + Server + "/" + fileName));
			request.Method = method;
			request.Credentials = new NetworkCredential(Username, Password);
			request.Timeout = Timeout * 1000;
			request.UsePassive = true;
			return request;
		}
	}
}

using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using GarbeTro.Communications;
using GarbeTro.Common;
using System.Xml;
using System.Text;
using GarbeTro;
using GarbeTro.Properties;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace GarbeTro
{
	public partial class frmEbXmlComm : Form
	{
		public DataTable RoList = new DataTable();
		public string DataPath = "";
		public string Payload = "";

		public frmEbXmlComm()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Closes the form, which ends the dialog and gives its owner back to the user.
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
		{
			// close/cancel
			this.Close();
		}
		private void frmEbXmlComm_Shown(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.Default;
			this.Refresh();

			SetMessage("Collecting data...");
			CollectData();

			this.SetMessage("Transferring data, please wait...");

			// This runs on the UI thread inside Shown, so labels are repainted by hand while it
			// blocks.
			SendMessageUsingCYCONFIG(DataPath, Payload);
		}
		private void CollectData()
		{
			int n = RoList.Rows.Count;
			RepairOrderData[] reps;


			clsGCla gc = new clsGCla();
			int row = 0;

			reps = new RepairOrderData[n];
			row = 0;
			foreach (DataRow dr in RoList.Rows)
			{
				this.SetMessage("Collecting data... " + dr[0].ToString());
				reps[row] = new RepairOrderData();
				// RoList columns are RO number, BAC and open date, but Load receives them in the
				// order 0, 2, 1.
				reps[row].Load(dr[0].ToString(), dr[2].ToString(), dr[1].ToString());
				row++;
			}

			for (row = 0; row < reps.Length; row++)
			{
				gc.AddRepairOrder(reps[row]);
			}
			SetMessage("Generating XML...");

			MemoryStream msOWS = new MemoryStream();
			gc.WriteXml(msOWS);

			using (FileStream fs = new FileStream("ows_output.xml", FileMode.Create))
			{
				msOWS.Seek(0, SeekOrigin.Begin);
				fs.Write(msOWS.ToArray(), 0, (int)msOWS.Length);
				fs.Close();
			}

			// Disposing the reader also closes msOWS.
			using (StreamReader sr = new StreamReader(msOWS))
			{
				msOWS.Seek(0, SeekOrigin.Begin);
				Payload = sr.ReadToEnd();
			}
			msOWS.Dispose();
		}
		internal void SendMessageUsingCYCONFIG(string dataPath, string payload)
		{
			StringBuilder batchFile = new StringBuilder("XML/");
			StringBuilder batchResponse = new StringBuilder("XML/");
			// The stamp has one-second resolution, so two sends in the same second write to the
			// same file names.
			string datestamp = DateTime.Now.ToString("MMddyyyyhhmmsstt");

			// Create the BatchFile
			batchFile.Append("BatchFile-");
			batchFile.Append(datestamp);
			batchFile.Append(".xml");

			batchResponse.Append("BatchResponse-");
			batchResponse.Append(datestamp);
			batchResponse.Append(".xml");

			// The path is relative, so an Xml folder must exist under the working directory.
			TextWriter tw = new StreamWriter(batchFile.ToString());
			tw.WriteLine(payload);
			tw.Close();

			try
			{
				// A false result does not stop the cleanup below: both batch files are deleted
				// whichever way the call returns.
				if (ClsCommunications.Communications(batchFile.ToString(), 
													batchResponse.ToString(), 
													"TransmitWarrantyClaim", 
													"ProcessRepairOrder", 
													"5.2.4"))
				{
					ProcessResponse(batchResponse.ToString());
				}
				else
				{
					// there was an error and it is handled
					// in ClsCommunications
					
					// but there is a chance that a Bod was still received
					// and we need to process it
					if (File.Exists(batchResponse.ToString()))
						ProcessResponse(batchResponse.ToString());
					
					// The form closes here, but the file deletes below still run.
					this.Close();
				}

				// Cleanup the xml files
				File.Delete(batchFile.ToString());
				File.Delete(batchResponse.ToString());
			}
			catch (Exception ex)
			{
				// The deletes are skipped on this path, so the batch and response files stay in
				// the Xml folder.
				ModComm.HandleException(ex, "Send Batch ");
				SetMessage("Error!");
				btnClose.Text = "&Close";
				btnClose.Enabled = true;
				FormManager.ShowErrorDialog(ex.Message, ex.StackTrace, this);
				return;
			}
		}	
		private static string SqlText(string value)
		{
			// Doubling single quotes keeps a quote inside a value from ending the SQL string
			// literal.
			return value.Replace("'", "''");
		}
		private void MarkRoListDelivered(DataTable rolist)
		{
			StringBuilder sbSubmitUpdate = new StringBuilder();
			DataTable jobsSubmitted;

			// All updates and inserts go into one SQL batch that runs after the loop. GetSentJobs
			// therefore still sees jobs in 'R' before any of them are flipped to 'D'.
			for (int rownum = 0; rownum < rolist.Rows.Count; rownum ++)
			{
				jobsSubmitted = GetSentJobs(rolist.Rows[rownum][0].ToString(), rolist.Rows[rownum][1].ToString(), rolist.Rows[rownum][2].ToString());
				#region Set the linestatus to D
				// Only lines still in 'R' are changed, which matches the jobs written to history
				// below.
				sbSubmitUpdate.Append("UPDATE [RO_Jobs] SET [LineStatus]='D' WHERE [ronum] = '");
				sbSubmitUpdate.Append(SqlText(rolist.Rows[rownum][0].ToString()));
				sbSubmitUpdate.Append("' AND [bac] = '");
				sbSubmitUpdate.Append(SqlText(rolist.Rows[rownum][1].ToString()));
				sbSubmitUpdate.Append("' AND [OpenDate] = '");
				sbSubmitUpdate.Append(SqlText(rolist.Rows[rownum][2].ToString()));
				sbSubmitUpdate.AppendLine("' AND [LineStatus] = 'R'");
				#endregion
				
				#region Insert Job Submitted History
				if (jobsSubmitted != null)
				{
					for (int jobnum = 0; jobnum < jobsSubmitted.Rows.Count; jobnum ++)
					{
						//We need to store the information about the history
						sbSubmitUpdate.Append("INSERT [RO_Jobs_SubmittedHistory] ([RONum], [BAC], [OpenDate], [JobNum], [ClaimSubmittedDate]) VALUES ('");
						//RONum
						sbSubmitUpdate.Append(SqlText(rolist.Rows[rownum][0].ToString()));
						sbSubmitUpdate.Append("', '");
						//BAC
						sbSubmitUpdate.Append(SqlText(rolist.Rows[rownum][1].ToString()));
						sbSubmitUpdate.Append("', '");
						//OpenDate
						sbSubmitUpdate.Append(SqlText(rolist.Rows[rownum][2].ToString()));
						sbSubmitUpdate.Append("', '");
						//JobNum
						sbSubmitUpdate.Append(SqlText(jobsSubmitted.Rows[jobnum]["JobNum"].ToString()));
						//Date of Submission
						sbSubmitUpdate.AppendLine("', GETDATE())");
					}
				}
				#endregion
			}
			
			try
			{
				MSSQLDbHelper.ExecuteNonQuery(sbSubmitUpdate.ToString(), null, null);
			}
			catch (SqlException ex)
			{
				// The SQL text is passed along only for database errors.
				ModComm.HandleException(ex, "Submit", sbSubmitUpdate.ToString(), false);
			}
			catch (Exception ex)
			{
				ModComm.HandleException(ex, "Submit", false);
			}
		}
		/// <summary>
		/// Retrieves the jobs that are in Repaired status.  Repaired status
		/// will let us know what job has been sent in a recent upload payload
		/// but never marked with 'D' for delivered so we know exactly what
		/// jobs NOT to include for the next time we attempt to Submit.
		/// </summary>
		private DataTable GetSentJobs(string RONum, string bac, string opendate)
		{
			DataTable dt = new DataTable();
			//We only need the jobnum
			dt.Columns.Add("JobNum");
			DataRow dr;

			SqlParameter[] sqlParams = new SqlParameter[3];
			sqlParams[0] = MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, RONum);
			sqlParams[1] = MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, opendate);
			sqlParams[2] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, bac);

			SqlDataReader dr1 = MSSQLDbHelper.ExecuteReader("EXECUTE Select_Repairs @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC", sqlParams);
			while (dr1.Read())
			{
				// The status filter is applied here, not in the stored procedure.
				if (dr1["linestatus"].ToString() == "R")
				{
					dr = dt.NewRow();
					//Need to store the jobnum
					dr["JobNum"] = dr1["jobnum"];
					dt.Rows.Add(dr);
				}
			}
			dr1.Close();
			return dt;
		}
		/// <summary>
		/// A missing response file counts as delivered; an existing one counts only if it holds no
		/// fault.
		/// </summary>
		private void ProcessResponse(string Response)
		{
			// check response file
			if (File.Exists(Response))
			{
				XmlDocument ResponseDoc = new XmlDocument();
				ResponseDoc.Load(Response);

				// Parse the document to see if it is Acknowledged
				if (SendSuccessful(ResponseDoc))
				{
					this.DeliveryComplete();
				}
				else
				{
					SetMessage("Error!");
					btnClose.Text = "&Close";
					btnClose.Enabled = true;
				}
			}
			else
				// show the sent message 
				DeliveryComplete();
		}
		/// <summary>
		/// Parses the Response XmlDocument, searching for soapenv:Fault or SOAP:Fault
		/// </summary>
		private bool SendSuccessful(XmlDocument ResponseDoc)
		{
			// only the response from the server has "soapenv:Fault" or "SOAP:Fault"
			XmlNodeList responseNodeList = ResponseDoc.GetElementsByTagName("soapenv:Fault");
			// Tag names are matched with their prefix as written, so each prefix needs its own
			// lookup.
			if (responseNodeList.Count > 0)
			{
				ModComm.HandleBod(ResponseDoc, true);
				return false;
			}
			
			// just incase
			responseNodeList = ResponseDoc.GetElementsByTagName("SOAP:Fault");
			if (responseNodeList.Count > 0)
			{
				ModComm.HandleBod(ResponseDoc, true);
				return false;
			}

			return true;
		}
		delegate void DelegateString(string value);
		private void SetMessage(string text)
		{
			if (this.InvokeRequired)
			{
				DelegateString d = new DelegateString(SetMessage);
				object[] args = { text };
				this.Invoke(d, args);
				return;
			}
			this.lblMessage.Text = text;
			// The message loop is busy during the send, so the label is repainted immediately.
			this.lblMessage.Refresh();
		}
		private void DeliveryComplete()
		{
			this.lblMessage.Text = "Success!";
			
			MarkRoListDelivered(RoList);
			
			// The button starts disabled as Cancel and is enabled only after success or an error.
			btnClose.Text = "&Close";
			btnClose.Enabled = true;
		}
		#region Remote certificate validation
		static bool ValidateCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
		{
			return sslPolicyErrors == SslPolicyErrors.None;
		}	
		#endregion
	}
}

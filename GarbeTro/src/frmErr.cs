/*
 * Fixed-size error dialog: callers fill lblMessage and the read-only, scrollable lblDetails box,
 * and OK or Enter ends it with DialogResult.OK when shown modally.
 */
using System.Windows.Forms;

namespace GarbeTro
{
	/// <summary>
	/// Error dialog shown by FormManager.ShowErrorDialog: the message, and its details below.
	/// </summary>
	internal class frmErr : Form
	{
		internal Label lblMessage;
		internal TextBox lblDetails;
		private Button btnOK;

		internal frmErr()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.lblDetails = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.lblMessage.Location = new System.Drawing.Point(12, 9);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(460, 40);
			// 
			// lblDetails
			// 
			this.lblDetails.Location = new System.Drawing.Point(12, 52);
			this.lblDetails.Multiline = true;
			this.lblDetails.Name = "lblDetails";
			this.lblDetails.ReadOnly = true;
			this.lblDetails.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.lblDetails.Size = new System.Drawing.Size(460, 150);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(205, 210);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Text = "&OK";
			// 
			// frmErr
			// 
			this.AcceptButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(484, 242);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.lblDetails);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmErr";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Error";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}

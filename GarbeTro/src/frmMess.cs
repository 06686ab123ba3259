using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarbeTro
{
	/// <summary>
	/// Message dialog shown by FormManager.ShowMessageDialog: a title, a message and, when asked,
	/// an icon (a warning icon when WarnFlag is set).
	/// </summary>
	internal class frmMess : Form
	{
		internal Label lblMessage;
		private PictureBox picIcon;
		private Button btnOK;

		internal frmMess()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Gets/Sets whether the message is a warning.
		/// </summary>
		internal bool WarnFlag { get; set; }

		/// <summary>
		/// Gets/Sets whether the icon is shown.
		/// </summary>
		internal bool ImgFlag { get; set; }

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.picIcon = new System.Windows.Forms.PictureBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// picIcon
			// 
			this.picIcon.Location = new System.Drawing.Point(12, 12);
			this.picIcon.Name = "picIcon";
			this.picIcon.Size = new System.Drawing.Size(32, 32);
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(56, 12);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(320, 70);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(160, 90);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Text = "&OK";
			// 
			// frmMess
			// 
			this.AcceptButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(390, 124);
			this.Controls.Add(this.picIcon);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMess";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frmMess_Load);
			this.ResumeLayout(false);
		}

		#endregion

		private void frmMess_Load(object sender, EventArgs e)
		{
			picIcon.Visible = ImgFlag;
			picIcon.Image = (WarnFlag ? SystemIcons.Warning : SystemIcons.Information).ToBitmap();
			lblMessage.ForeColor = WarnFlag ? Color.DarkRed : SystemColors.ControlText;
		}
	}
}

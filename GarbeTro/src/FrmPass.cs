/*
 * Modal password prompt: OK compares the typed text with the stored password for PasswordType and
 * closes with Yes or No, while Cancel or Escape closes with Cancel.
 */
using System;
using System.Windows.Forms;

namespace GarbeTro
{
	/// <summary>
	/// Asks for the password of a password type; the dialog result is Yes when it matches the
	/// stored password and No when it does not.
	/// </summary>
	internal class FrmPass : Form
	{
		private Label lblPassword;
		internal TextBox txtPassword;
		internal Button btnOK;
		private Button btnCancel;

		internal FrmPass()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Gets/Sets the password type asked for.
		/// </summary>
		internal CacheManager.PasswordType PasswordType { get; set; }

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(12, 15);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(70, 20);
			this.lblPassword.Text = "Password:";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(88, 12);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(180, 20);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(112, 44);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(193, 44);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "&Cancel";
			// 
			// FrmPass
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 78);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmPass";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Password";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Setting DialogResult closes the modal form. The string comparison is exact and
			// case-sensitive, so PasswordType must be set before the dialog is shown.
			DialogResult = txtPassword.Text == Common.ModComm.StoredPassword(PasswordType) ? DialogResult.Yes : DialogResult.No;
		}
	}
}

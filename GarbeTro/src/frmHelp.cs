using System;
using System.IO;
using System.Windows.Forms;

namespace GarbeTro
{
	/// <summary>
	/// Shows the help of a form or tab: the text file Help\&lt;name&gt;.txt beside the program.
	/// </summary>
	internal class frmHelp : Form
	{
		private TextBox txtHelp;

		internal frmHelp()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the help for the form or tab name given.
		/// </summary>
		internal void ShowVeltaRioHelp(string formName)
		{
			string helpFile = Path.Combine(Path.Combine(Application.StartupPath, "Help"), formName + ".txt");
			this.Text = "Help - " + formName;
			txtHelp.Text = File.Exists(helpFile) ? File.ReadAllText(helpFile) : "No help is available for " + formName + ".";
			Show();
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.txtHelp = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtHelp
			// 
			this.txtHelp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtHelp.Multiline = true;
			this.txtHelp.Name = "txtHelp";
			this.txtHelp.ReadOnly = true;
			this.txtHelp.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			// 
			// frmHelp
			// 
			this.ClientSize = new System.Drawing.Size(420, 300);
			this.Controls.Add(this.txtHelp);
			this.Name = "frmHelp";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}

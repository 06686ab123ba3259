namespace VeltaRio.Canada.Controls
{

	public partial class AscTextBox
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try {
				if (disposing && components != null) {
					components.Dispose();
				}
			} finally {
				base.Dispose(disposing);
			}
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components = null;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // AscTextBox
            // 
            this.Font = new System.Drawing.Font("FixedsysTTF", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MaxLength = 20;
            this.ResumeLayout(false);

		}
	}
}

namespace SelraVan
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Message box of the updater: shows CacheManager.Error_Title and Error_Text,
    /// as a warning when CacheManager.Warning_Flag is set, else as an error.
    /// </summary>
    internal partial class FrmMess : Form
    {
        internal FrmMess()
        {
            InitializeComponent();

            Text = CacheManager.Error_Title;
            lblMessage.Text = CacheManager.Error_Text;
            picIcon.Image = CacheManager.Warning_Flag ? SystemIcons.Warning.ToBitmap() : SystemIcons.Error.ToBitmap();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

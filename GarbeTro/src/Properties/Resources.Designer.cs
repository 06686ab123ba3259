namespace GarbeTro.Properties
{
	/// <summary>
	/// Strongly typed access to the images in Resources.resx.
	/// </summary>
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new global::System.Resources.ResourceManager("GarbeTro.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		/// <summary>
		/// The logo printed at the top of the reports.
		/// </summary>
		internal static global::System.Drawing.Bitmap Veltario_Sig_H_RGB_OB
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Veltario_Sig_H_RGB_OB"); }
		}

		/// <summary>
		/// The upload picture of the claim transfer window.
		/// </summary>
		internal static global::System.Drawing.Bitmap box_upload_48
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("box_upload_48"); }
		}
	}
}

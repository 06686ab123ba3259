using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace VeltaRio.Utilities.ZipHelper
{
	/// <summary>
	/// Packs files into a zip archive (SharpZipLib).
	/// </summary>
	internal class ZipHelper
	{
		/// <summary>
		/// Writes the files into a new zip at zipPath, each under its full path when storePaths is
		/// set and under its name otherwise; compress chooses deflate over store.
		/// </summary>
		internal void ZipFiles(string zipPath, FileInfo[] files, bool storePaths, bool compress)
		{
			using (ZipOutputStream zip = new ZipOutputStream(File.Create(zipPath)))
			{
				zip.SetLevel(compress ? 6 : 0);
				foreach (FileInfo file in files)
				{
					zip.PutNextEntry(new ZipEntry(ZipEntry.CleanName(storePaths ? file.FullName : file.Name)));
					using (FileStream input = file.OpenRead())
					{
						input.CopyTo(zip);
					}
					zip.CloseEntry();
				}
			}
		}
	}
}

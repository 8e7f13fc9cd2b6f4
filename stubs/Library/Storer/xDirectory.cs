// Stand-in for Storer.Utilities.xDirectory (outside folder utilities the wizard used): only the
// recursive folder copy that Form1.GenerateGUIBase calls.
using System.IO;

namespace Storer.Utilities
{
	public static class xDirectory
	{
		/// <summary>
		/// Copies every file and sub-folder of source into destination, creating folders as needed;
		/// existing files are replaced only when overwrite is true.
		/// </summary>
		public static void Copy(string source, string destination, bool overwrite)
		{
			Directory.CreateDirectory(destination);
			foreach (string file in Directory.GetFiles(source))
			{
				string target = Path.Combine(destination, Path.GetFileName(file));
				if (overwrite || !File.Exists(target))
					File.Copy(file, target, true);
			}
			foreach (string folder in Directory.GetDirectories(source))
			{
				Copy(folder, Path.Combine(destination, Path.GetFileName(folder)), overwrite);
			}
		}
	}
}

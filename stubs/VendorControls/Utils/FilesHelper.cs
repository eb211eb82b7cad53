// Stand-in for the vendor control library's demo file helper: finds a data file beside the
// program or in a folder above it.
using System.IO;

namespace DevExpress.Utils {
	public static class FilesHelper {
		/// <summary>
		/// The path of fileName (relative, with either slash) under startPath or the nearest parent
		/// folder holding it; "" when none does.
		/// </summary>
		public static string FindingFileName(string startPath, string fileName) {
			string relative = fileName.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
			for(string folder = startPath; !string.IsNullOrEmpty(folder); folder = Path.GetDirectoryName(folder)) {
				string path = Path.Combine(folder, relative);
				if(File.Exists(path)) return path;
			}
			return "";
		}
	}
}

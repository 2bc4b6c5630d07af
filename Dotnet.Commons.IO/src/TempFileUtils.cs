using System;
using System.IO;

namespace Dotnet.Commons.IO
{
	/// <summary>
	/// Utilities for the system's temporary folder and the files written there.
	/// </summary>
	public sealed class TempFileUtils
	{
		private TempFileUtils() {}

		/// <summary>
		/// Give the system's temporary folder, ending with a separator.
		/// </summary>
		public static string GetSystemTempDirectory()
		{
			string dir = Path.GetTempPath();
			if (!dir.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				dir += Path.DirectorySeparatorChar;
			}
			return dir;
		}

		/// <summary>
		/// Write an empty text file in a folder.
		/// </summary>
		/// <returns>the full path of the file</returns>
		public static string CreateTempTextFile(string dir, string fileName)
		{
			return CreateTempTextFile(dir, fileName, String.Empty);
		}

		/// <summary>
		/// Write a text file in a folder.
		/// </summary>
		/// <returns>the full path of the file</returns>
		public static string CreateTempTextFile(string dir, string fileName, string text)
		{
			string path = Path.GetFullPath(Path.Combine(dir, fileName));
			File.WriteAllText(path, text);
			return path;
		}
	}
}

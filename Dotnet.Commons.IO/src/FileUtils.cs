using System;
using System.IO;
using System.Collections.Generic;

using Microsoft.VisualBasic.FileIO;

namespace Dotnet.Commons.IO
{
	/// <summary>
	/// Utilities to copy, compare, date, read, write and delete files and folders.
	/// </summary>
	public sealed class FileUtils
	{
		private FileUtils() {}

		/// <summary>
		/// Copy a file over the target, creating the target's folder when it is missing.
		/// </summary>
		/// <param name="source">file to copy</param>
		/// <param name="target">file to copy to; refreshed after the copy</param>
		public static void CopyFile(FileInfo source, FileInfo target)
		{
			if (!target.Directory.Exists)
			{
				target.Directory.Create();
			}
			source.CopyTo(target.FullName, true);
			target.Refresh();
		}

		/// <summary>
		/// Copy the files of a folder into another folder.
		/// </summary>
		/// <param name="sourceDir">folder whose files are copied</param>
		/// <param name="targetDir">folder to copy them to</param>
		public static void CopyFiles(string sourceDir, string targetDir)
		{
			foreach (string file in Directory.GetFiles(sourceDir))
			{
				File.Copy(file, Path.Combine(targetDir, Path.GetFileName(file)), true);
			}
		}

		/// <summary>
		/// Compare the contents of two files.
		/// </summary>
		/// <returns>true when both files hold the same bytes</returns>
		public static bool Compare(FileInfo file1, FileInfo file2)
		{
			if (file1.Length != file2.Length)
			{
				return false;
			}
			byte[] bytes1 = ReadBinaryFile(file1.FullName);
			byte[] bytes2 = ReadBinaryFile(file2.FullName);
			for (int i = 0; i < bytes1.Length; i++)
			{
				if (bytes1[i] != bytes2[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Compare the contents of two files given by their paths.
		/// </summary>
		/// <returns>true when both files hold the same bytes</returns>
		public static bool Compare(string file1, string file2)
		{
			return Compare(new FileInfo(file1), new FileInfo(file2));
		}

		/// <summary>
		/// Tell whether a file was last written after the given time.
		/// </summary>
		public static bool IsNewer(FileInfo file, DateTime time)
		{
			return file.LastWriteTime > time;
		}

		/// <summary>
		/// Tell whether a file was last written after the reference file.
		/// </summary>
		public static bool IsNewer(FileInfo file, FileInfo reference)
		{
			return IsNewer(file, reference.LastWriteTime);
		}

		/// <summary>
		/// Read the whole content of a file.
		/// </summary>
		public static byte[] ReadBinaryFile(string path)
		{
			return File.ReadAllBytes(path);
		}

		/// <summary>
		/// Write the bytes to a file, replacing any content it had.
		/// </summary>
		public static void Save(string path, byte[] bytes)
		{
			File.WriteAllBytes(path, bytes);
		}

		/// <summary>
		/// Delete a file.
		/// </summary>
		public static void Delete(string path)
		{
			File.Delete(path);
		}

		/// <summary>
		/// Delete a file; the same as <see cref="Delete"/>.
		/// </summary>
		public static void Remove(string path)
		{
			Delete(path);
		}

		/// <summary>
		/// Find the files of a folder whose names match a pattern, given with the folder as in
		/// "folder/*.txt".
		/// </summary>
		public static FileInfo[] GetFilesMatchWildCard(string pathWithPattern)
		{
			return new DirectoryInfo(Path.GetDirectoryName(pathWithPattern)).GetFiles(Path.GetFileName(pathWithPattern));
		}

		/// <summary>
		/// Delete the files that a pattern such as "folder/*.txt" matches.
		/// </summary>
		public static void RemoveAll(string pathWithPattern)
		{
			foreach (FileInfo file in GetFilesMatchWildCard(pathWithPattern))
			{
				file.Delete();
			}
		}

		/// <summary>
		/// Give the part of a full path that follows a root path.
		/// </summary>
		/// <param name="rootPath">the root, such as C:\root</param>
		/// <param name="fullPath">a path under the root, such as C:\root\dir\file.txt</param>
		/// <returns>dir\file.txt in the example; an empty string when both are equal; null when
		/// either is null or the full path does not go on from the root at a separator</returns>
		public static string GetRelativePath(string rootPath, string fullPath)
		{
			if (rootPath == null || fullPath == null)
			{
				return null;
			}
			if (rootPath == fullPath)
			{
				return String.Empty;
			}
			if (fullPath.StartsWith(rootPath, StringComparison.Ordinal) && (fullPath[rootPath.Length] == '\\' || fullPath[rootPath.Length] == '/'))
			{
				return fullPath.Substring(rootPath.Length + 1);
			}
			return null;
		}

		/// <summary>
		/// Create the file when it is missing, and set its access and write times to now.
		/// </summary>
		public static void Touch(FileInfo file)
		{
			if (!file.Exists)
			{
				file.Create().Close();
			}
			DateTime now = DateTime.Now;
			File.SetLastAccessTime(file.FullName, now);
			File.SetLastWriteTime(file.FullName, now);
			file.Refresh();
		}

		/// <summary>
		/// Tell whether a folder holds no file and no folder.
		/// </summary>
		public static bool IsDirectoryEmpty(string path)
		{
			return Directory.GetFileSystemEntries(path).Length == 0;
		}

		/// <summary>
		/// Delete all that a folder holds, keeping the folder itself.
		/// </summary>
		public static void CleanDirectory(string path)
		{
			foreach (string file in Directory.GetFiles(path))
			{
				File.Delete(file);
			}
			foreach (string dir in Directory.GetDirectories(path))
			{
				Directory.Delete(dir, true);
			}
		}

		/// <summary>
		/// Move a file to the recycle bin rather than delete it for good.
		/// </summary>
		public static void SendToRecycleBin(FileInfo file)
		{
			FileSystem.DeleteFile(file.FullName, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
		}

		/// <summary>
		/// Describe each file of a folder, its details separated by commas.
		/// </summary>
		public static string[] GetDirectoryFileInfo(string path)
		{
			return GetDirectoryFileInfo(path, ',');
		}

		/// <summary>
		/// Describe each file of a folder: name, size in bytes, last write time and attributes,
		/// joined by the separator.
		/// </summary>
		public static string[] GetDirectoryFileInfo(string path, char separator)
		{
			List<string> lines = new List<string>();
			foreach (FileInfo file in new DirectoryInfo(path).GetFiles())
			{
				lines.Add(String.Join(separator.ToString(), new string[] {
					file.Name, file.Length.ToString(), file.LastWriteTime.ToString(), file.Attributes.ToString() }));
			}
			return lines.ToArray();
		}
	}
}

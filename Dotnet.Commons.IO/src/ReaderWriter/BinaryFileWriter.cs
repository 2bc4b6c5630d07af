using System;
using System.IO;

namespace Dotnet.Commons.IO.ReaderWriter
{
	/// <summary>
	/// Writes binary files whole.
	/// </summary>
	public sealed class BinaryFileWriter
	{
		private BinaryFileWriter() {}

		/// <summary>
		/// Write the bytes as the whole content of a file.
		/// </summary>
		/// <param name="path">file to write</param>
		/// <param name="bytes">content</param>
		/// <param name="overwrite">replace an existing file; when false, an existing file throws an
		/// IOException</param>
		public static void WriteEntireFile(string path, byte[] bytes, bool overwrite)
		{
			using (FileStream stream = new FileStream(path, overwrite ? FileMode.Create : FileMode.CreateNew))
			{
				stream.Write(bytes, 0, bytes.Length);
			}
		}
	}
}

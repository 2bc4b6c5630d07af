using System;

namespace Dotnet.Commons.IO.ReaderWriter
{
	/// <summary>
	/// Reads binary files whole.
	/// </summary>
	public sealed class BinaryFileReader
	{
		private BinaryFileReader() {}

		/// <summary>
		/// Read the whole content of a file.
		/// </summary>
		public static byte[] ReadEntireFile(string path)
		{
			return FileUtils.ReadBinaryFile(path);
		}
	}
}

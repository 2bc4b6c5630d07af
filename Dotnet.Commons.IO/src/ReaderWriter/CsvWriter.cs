using System;
using System.IO;

namespace Dotnet.Commons.IO.ReaderWriter
{
	/// <summary>
	/// Writes a file of separated values, one line for each call of WriteFields. A field holding
	/// the separator or a quote is put in double quotes, its quotes doubled.
	/// </summary>
	public class CsvWriter : IDisposable
	{
		private StreamWriter writer;
		private char separator = ',';

		/// <summary>
		/// Write a new file, replacing any file of that name.
		/// </summary>
		public CsvWriter(string path)
		{
			this.writer = new StreamWriter(path, false);
		}

		/// <summary>
		/// The character between fields; a comma unless set.
		/// </summary>
		public char Separator
		{
			get { return separator; }
			set { separator = value; }
		}

		/// <summary>
		/// Write the fields as one line.
		/// </summary>
		public void WriteFields(string[] fields)
		{
			for (int i = 0; i < fields.Length; i++)
			{
				if (i > 0)
				{
					writer.Write(separator);
				}
				string field = fields[i];
				if (field.IndexOf(separator) >= 0 || field.IndexOf('"') >= 0)
				{
					field = "\"" + field.Replace("\"", "\"\"") + "\"";
				}
				writer.Write(field);
			}
			writer.WriteLine();
		}

		/// <summary>
		/// Flush and close the file.
		/// </summary>
		public void Close()
		{
			writer.Close();
		}

		/// <summary>
		/// Close the file; harmless after <see cref="Close"/>.
		/// </summary>
		public void Dispose()
		{
			Close();
		}
	}
}

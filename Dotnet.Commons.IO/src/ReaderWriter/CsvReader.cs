using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Dotnet.Commons.IO.ReaderWriter
{
	/// <summary>
	/// Reads a file of separated values line by line. A field in double quotes keeps its
	/// separators, and a doubled quote inside it stands for one quote.
	/// </summary>
	public class CsvReader : IDisposable
	{
		private StreamReader reader;
		private char separator;

		/// <summary>
		/// Read a file whose fields are separated by commas.
		/// </summary>
		public CsvReader(string path) : this(path, ',') {}

		/// <summary>
		/// Read a file whose fields are separated by the given character.
		/// </summary>
		public CsvReader(string path, char separator)
		{
			this.reader = new StreamReader(path);
			this.separator = separator;
		}

		/// <summary>
		/// Read the next line.
		/// </summary>
		/// <returns>its fields, or null at the end of the file</returns>
		public string[] GetCsvLine()
		{
			string line = reader.ReadLine();
			if (line == null)
			{
				return null;
			}
			List<string> fields = new List<string>();
			StringBuilder field = new StringBuilder();
			bool quoted = false;
			for (int i = 0; i < line.Length; i++)
			{
				char c = line[i];
				if (c == '"' && quoted && i + 1 < line.Length && line[i + 1] == '"')
				{
					field.Append(c);
					i++;
				}
				else if (c == '"')
				{
					quoted = !quoted;
				}
				else if (c == separator && !quoted)
				{
					fields.Add(field.ToString());
					field.Length = 0;
				}
				else
				{
					field.Append(c);
				}
			}
			fields.Add(field.ToString());
			return fields.ToArray();
		}

		/// <summary>
		/// Close the file.
		/// </summary>
		public void Dispose()
		{
			reader.Close();
		}
	}
}

// Stand-in for the Logging Application Block of Microsoft's Enterprise Library: only the members
// that Dotnet.Commons.Logging.LAB calls. Entries go to the console.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
	/// <summary>
	/// Writes log entries.
	/// </summary>
	public static class Logger
	{
		/// <summary>
		/// Write an entry to the console, with its severity.
		/// </summary>
		public static void Write(LogEntry entry)
		{
			Console.WriteLine("{0}: {1}", entry.Severity, entry.Message);
		}
	}
}

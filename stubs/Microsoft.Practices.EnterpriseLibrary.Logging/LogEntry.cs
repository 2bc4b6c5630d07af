// Stand-in for the Logging Application Block of Microsoft's Enterprise Library: only the members
// that Dotnet.Commons.Logging.LAB calls.
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
	/// <summary>
	/// A message to log, with its severity.
	/// </summary>
	public class LogEntry
	{
		private string message;
		private TraceEventType severity = TraceEventType.Information;

		public string Message
		{
			get { return message; }
			set { message = value; }
		}

		public TraceEventType Severity
		{
			get { return severity; }
			set { severity = value; }
		}
	}
}

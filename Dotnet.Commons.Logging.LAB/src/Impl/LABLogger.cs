using System;
using System.Diagnostics;

using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace Dotnet.Commons.Logging.Impl
{
	/// <summary>
	/// A logger that writes each enabled message to the Logging Application Block of the
	/// Enterprise Library, as a log entry with its severity. Its CurrentLogLevel can be set.
	/// </summary>
	public class LABLogger : AbstractLogger
	{
		/// <summary>
		/// The severity of each <see cref="LogLevel"/>, in its order.
		/// </summary>
		private static readonly TraceEventType[] severities = new TraceEventType[] {
			TraceEventType.Verbose, TraceEventType.Verbose, TraceEventType.Information,
			TraceEventType.Warning, TraceEventType.Error, TraceEventType.Critical };

		protected override void Write(LogLevel level, object message, Exception exception)
		{
			LogEntry entry = new LogEntry();
			entry.Message = exception == null ? Convert.ToString(message) : message + Environment.NewLine + exception;
			entry.Severity = severities[(int) level];
			Logger.Write(entry);
		}
	}
}

using System;

namespace Dotnet.Commons.Logging
{
	/// <summary>
	/// A logger: writes the messages whose level is enabled, and drops the others.
	/// </summary>
	public interface ILog
	{
		/// <summary>
		/// The lowest level that this logger writes.
		/// </summary>
		LogLevel CurrentLogLevel { get; }

		bool IsTraceEnabled { get; }
		bool IsDebugEnabled { get; }
		bool IsInfoEnabled { get; }
		bool IsWarnEnabled { get; }
		bool IsErrorEnabled { get; }
		bool IsFatalEnabled { get; }

		void Trace(object message);
		void Trace(object message, Exception exception);
		void Debug(object message);
		void Debug(object message, Exception exception);
		void Info(object message);
		void Info(object message, Exception exception);
		void Warn(object message);
		void Warn(object message, Exception exception);
		void Error(object message);
		void Error(object message, Exception exception);
		void Fatal(object message);
		void Fatal(object message, Exception exception);
	}
}

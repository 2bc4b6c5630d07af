using System;

namespace Dotnet.Commons.Logging.Impl
{
	/// <summary>
	/// The base of the loggers: each message whose level is enabled goes to <see cref="Write"/>.
	/// A level is enabled when it is at or above <see cref="CurrentLogLevel"/>, Trace unless set.
	/// </summary>
	public abstract class AbstractLogger : ILog
	{
		private LogLevel currentLogLevel = LogLevel.Trace;

		/// <summary>
		/// The lowest level that this logger writes.
		/// </summary>
		public virtual LogLevel CurrentLogLevel
		{
			get { return currentLogLevel; }
			set { currentLogLevel = value; }
		}

		/// <summary>
		/// Tell whether messages of a level are written.
		/// </summary>
		protected virtual bool IsEnabled(LogLevel level)
		{
			return level >= CurrentLogLevel;
		}

		/// <summary>
		/// Write a message whose level is enabled.
		/// </summary>
		protected abstract void Write(LogLevel level, object message, Exception exception);

		private void Log(LogLevel level, object message, Exception exception)
		{
			if (IsEnabled(level))
			{
				Write(level, message, exception);
			}
		}

		public bool IsTraceEnabled { get { return IsEnabled(LogLevel.Trace); } }
		public bool IsDebugEnabled { get { return IsEnabled(LogLevel.Debug); } }
		public bool IsInfoEnabled { get { return IsEnabled(LogLevel.Info); } }
		public bool IsWarnEnabled { get { return IsEnabled(LogLevel.Warn); } }
		public bool IsErrorEnabled { get { return IsEnabled(LogLevel.Error); } }
		public bool IsFatalEnabled { get { return IsEnabled(LogLevel.Fatal); } }

		public void Trace(object message) { Log(LogLevel.Trace, message, null); }
		public void Trace(object message, Exception exception) { Log(LogLevel.Trace, message, exception); }
		public void Debug(object message) { Log(LogLevel.Debug, message, null); }
		public void Debug(object message, Exception exception) { Log(LogLevel.Debug, message, exception); }
		public void Info(object message) { Log(LogLevel.Info, message, null); }
		public void Info(object message, Exception exception) { Log(LogLevel.Info, message, exception); }
		public void Warn(object message) { Log(LogLevel.Warn, message, null); }
		public void Warn(object message, Exception exception) { Log(LogLevel.Warn, message, exception); }
		public void Error(object message) { Log(LogLevel.Error, message, null); }
		public void Error(object message, Exception exception) { Log(LogLevel.Error, message, exception); }
		public void Fatal(object message) { Log(LogLevel.Fatal, message, null); }
		public void Fatal(object message, Exception exception) { Log(LogLevel.Fatal, message, exception); }
	}
}

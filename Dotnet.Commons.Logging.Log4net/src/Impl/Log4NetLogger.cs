using System;

using log4net.Core;

namespace Dotnet.Commons.Logging.Impl
{
	/// <summary>
	/// A logger over a log4net logger, whose configuration decides which levels are written.
	/// </summary>
	public class Log4NetLogger : AbstractLogger
	{
		/// <summary>
		/// The log4net level of each <see cref="LogLevel"/>, in its order.
		/// </summary>
		private static readonly Level[] levels = new Level[] { Level.Trace, Level.Debug, Level.Info, Level.Warn, Level.Error, Level.Fatal };

		private ILogger logger;

		public Log4NetLogger(ILogger logger)
		{
			this.logger = logger;
		}

		/// <summary>
		/// The lowest level that the log4net logger's effective level lets through.
		/// </summary>
		public override LogLevel CurrentLogLevel
		{
			get
			{
				LogLevel level = LogLevel.Trace;
				while (level < LogLevel.Fatal && !IsEnabled(level))
				{
					level++;
				}
				return level;
			}
		}

		protected override bool IsEnabled(LogLevel level)
		{
			return logger.IsEnabledFor(levels[(int) level]);
		}

		protected override void Write(LogLevel level, object message, Exception exception)
		{
			logger.Log(typeof(AbstractLogger), levels[(int) level], message, exception);
		}
	}
}

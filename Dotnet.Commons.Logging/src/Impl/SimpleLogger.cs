using System;

namespace Dotnet.Commons.Logging.Impl
{
	/// <summary>
	/// A logger that writes each enabled message to the console, with its time, level and the
	/// logger's name.
	/// </summary>
	public class SimpleLogger : AbstractLogger
	{
		private string name;

		public SimpleLogger(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// The lowest level written, by its name in any case, such as "trace" or "INFO".
		/// </summary>
		public string LogThresholdLevel
		{
			get { return CurrentLogLevel.ToString(); }
			set { CurrentLogLevel = (LogLevel) Enum.Parse(typeof(LogLevel), value, true); }
		}

		/// <summary>
		/// Set the lowest level written.
		/// </summary>
		public void SetLogLevel(LogLevel level)
		{
			CurrentLogLevel = level;
		}

		/// <summary>
		/// Write a message with the logger's time, whatever the level.
		/// </summary>
		public void Performance(object message)
		{
			WriteLine(Format("PERFORMANCE", message, null));
		}

		protected override void Write(LogLevel level, object message, Exception exception)
		{
			WriteLine(Format(level.ToString().ToUpper(), message, exception));
		}

		private string Format(string label, object message, Exception exception)
		{
			string text = String.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2} - {3}", DateTime.Now, label, name, message);
			return exception == null ? text : text + Environment.NewLine + exception;
		}

		/// <summary>
		/// Write one formatted message.
		/// </summary>
		protected virtual void WriteLine(string text)
		{
			Console.WriteLine(text);
		}
	}
}

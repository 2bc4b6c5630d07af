namespace Dotnet.Commons.Logging
{
	/// <summary>
	/// The levels of log messages, in rising order of severity.
	/// </summary>
	public enum LogLevel
	{
		Trace,
		Debug,
		Info,
		Warn,
		Error,
		Fatal
	}
}

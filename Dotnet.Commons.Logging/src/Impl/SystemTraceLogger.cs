using System;

namespace Dotnet.Commons.Logging.Impl
{
	/// <summary>
	/// A <see cref="SimpleLogger"/> that writes through System.Diagnostics.Trace, to the trace
	/// listeners of the program's configuration.
	/// </summary>
	public class SystemTraceLogger : SimpleLogger
	{
		public SystemTraceLogger(string name) : base(name) {}

		protected override void WriteLine(string text)
		{
			System.Diagnostics.Trace.WriteLine(text);
		}
	}
}

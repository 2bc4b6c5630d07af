/*
 * Checks that loggers write only the messages at or above their threshold. Each test gets a
 * logger, sets its lowest level in a different way, and runs the shared log calls through
 * CheckLogLevels. It then looks for the level's sample text in what was captured. SimpleLogger
 * writes to the console, SystemTraceLogger to Trace, and log4net to its configured appenders, so
 * the capture listens on both the console and Trace.
 */
using System;
using System.IO;
using System.Diagnostics;
using NUnit.Framework;

using Dotnet.Commons.Logging.Impl;
using Dotnet.Commons.Logging.Utils;

namespace Dotnet.Commons.Logging.Test
{
	/// <summary>
	/// Checks that each logger of LogTests writes the messages at or above its threshold only.
	/// </summary>
	[TestFixture]
	public class LoggingTest
	{
		/// <summary>
		/// Run LogTests.CheckLogLevels and give what it wrote to the console and to Trace.
		/// </summary>
		private static string CheckLogLevels(ILog log)
		{
			StringWriter output = new StringWriter();
			TextWriter console = Console.Out;
			TextWriterTraceListener listener = new TextWriterTraceListener(output);
			// Console.Out and Trace.Listeners are process-wide, so both are swapped only for the
			// duration of this one call.
			Console.SetOut(output);
			Trace.Listeners.Add(listener);
			try
			{
				LogTests.CheckLogLevels(log);
			}
			finally
			{
				// The finally block restores the console and removes the listener even when the
				// logging throws, so later tests do not write into this buffer.
				Trace.Listeners.Remove(listener);
				Console.SetOut(console);
			}
			return output.ToString();
		}

		[Test]
		public void TestSimpleLoggerThreshold()
		{
			// The cast holds because the default factory is a SimpleLoggerFactory.
			SimpleLogger log = (SimpleLogger) LogFactory.GetLogger(typeof(LoggingTest));
			// The name is parsed without regard to case into LogLevel.Info, so Debug, which ranks
			// below it, is dropped.
			log.LogThresholdLevel = "INFO";
			string output = CheckLogLevels(log);
			StringAssert.DoesNotContain("debug message", output);
			StringAssert.Contains("info message", output);

			// With Fatal as the threshold, Error ranks below it and is dropped.
			log.SetLogLevel(LogLevel.Fatal);
			output = CheckLogLevels(log);
			StringAssert.DoesNotContain("a ERROR message", output);
			StringAssert.Contains("Fatal ERROR message", output);
		}

		[Test]
		public void TestSystemTraceLogger()
		{
			SystemTraceLogger log = (SystemTraceLogger) LogFactory.GetLogger(typeof(LoggingTest),
				LogFactory.GetFactory("Dotnet.Commons.Logging.Impl.SystemTraceLoggerFactory"));
			log.SetLogLevel(LogLevel.Warn);
			string output = CheckLogLevels(log);
			StringAssert.DoesNotContain("info message", output);
			StringAssert.Contains("warning message", output);
		}

		[Test]
		public void TestLog4NetConfigFile()
		{
			ILog log = LogFactory.GetLogger(typeof(LoggingTest),
				LogFactory.GetFactory("Dotnet.Commons.Logging.Impl.Log4NetFactory", "Dotnet.Commons.Logging.Log4net"));
			// The path is relative to the working directory, and the file replaces log4net's whole
			// configuration.
			Log4netUtils.ChangeConfigFile("../log4netConfigs/warnLevel.config");
			// CurrentLogLevel climbs from Trace to the first level log4net enables, which is Warn
			// here.
			Assert.AreEqual(LogLevel.Warn, log.CurrentLogLevel);
			string output = CheckLogLevels(log);
			StringAssert.DoesNotContain("info message", output);
			StringAssert.Contains("warning message", output);
		}
	}
}

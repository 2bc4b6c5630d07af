/*
 * Tests LAB loggers by redirecting the console into a StringWriter while logging runs, restoring
 * it in finally, then checking which messages the captured text holds.
 */
using System;
using System.IO;
using NUnit.Framework;

using Dotnet.Commons.Logging.Impl;

namespace Dotnet.Commons.Logging.LAB.Test
{
	/// <summary>
	/// Checks that a LABLogger writes the messages at or above its level only.
	/// </summary>
	[TestFixture]
	public class LABLoggerTest
	{
		[Test]
		public void TestThreshold()
		{
			// The factory is loaded by type name from the LAB assembly; the cast holds because
			// LABFactory returns a LABLogger.
			LABLogger log = (LABLogger) LogFactory.GetLogger(typeof(LABLoggerTest),
				LogFactory.GetFactory("Dotnet.Commons.Logging.Impl.LABFactory", "Dotnet.Commons.Logging.LAB"));
			// IsEnabled passes Warn (3) and above, so Info (2) is dropped.
			log.CurrentLogLevel = LogLevel.Warn;
			StringWriter output = new StringWriter();
			TextWriter console = Console.Out;
			Console.SetOut(output);
			try
			{
				LABLoggerTests.CheckLogLevels(log);
			}
			finally
			{
				Console.SetOut(console);
			}
			StringAssert.DoesNotContain("info message", output.ToString());
			StringAssert.Contains("Warning: This is a warning message...", output.ToString());
		}

		/// <summary>
		/// Checks that the program's Error threshold section lets no warning through.
		/// </summary>
		[Test]
		public void TestRunTestThresholds()
		{
			StringWriter output = new StringWriter();
			TextWriter console = Console.Out;
			Console.SetOut(output);
			try
			{
				LABLoggerTests.RunTest();
			}
			finally
			{
				Console.SetOut(console);
			}
			// The substring starts at the Error section heading, so warnings from earlier sections
			// don't fail the check.
			string errorSection = output.ToString().Substring(output.ToString().IndexOf("Test Error Threshold"));
			StringAssert.DoesNotContain("Warning: This is a warning message...", errorSection);
			StringAssert.Contains("Error: This is a ERROR message...", errorSection);
		}
	}
}

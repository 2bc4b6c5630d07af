/*
 * Console harness that drives three logger back ends through the common ILog interface and prints
 * what each one produces. Main sets the SERVER_ENV process variable, then runs SimpleLoggerTest,
 * SystemTraceLoggerTest and Log4NetTest in that order, and waits for Enter at the end. Each
 * RunTest gets a logger from LogFactory, prints its type and level with GetLoggerInfo, and writes
 * one message per level with TestAllLevels. It then moves the threshold from trace up toward
 * fatal, calling CheckLogLevels after each step so the output shows which levels the logger
 * reports as enabled. The first two tests change the threshold on the logger object; the log4net
 * test swaps configuration files instead.
 */
using System;
using System.Runtime.InteropServices;

using Dotnet.Commons.Logging.Impl;
using Dotnet.Commons.Logging.Utils;

namespace Dotnet.Commons.Logging.Test
{
    /// <summary>
    /// Holds helpers that accept any ILog, so the same checks run against every back end, and also
    /// holds the program entry point.
    /// </summary>
    public sealed class LogTests
    {
        public static void GetLoggerInfo(ILog log)
        {
            Console.WriteLine(" ................................ ");
            Console.WriteLine(" Logger created: {0}", log.GetType().FullName);
            // Enum.GetName returns null when CurrentLogLevel is not a defined LogLevel member, and
            // the line then prints with an empty level name.
            Console.WriteLine(" Log Level: {0}", Enum.GetName(typeof(LogLevel), log.CurrentLogLevel));
            Console.WriteLine(" ................................ ");
            Console.WriteLine();
        }

        /// <summary>
        /// Every level is called without checking whether it is enabled, so the logger's own
        /// filtering decides what appears. Error and Fatal get Exception objects that are built but
        /// never thrown, which exercises the overloads that take an exception.
        /// </summary>
        public static void TestAllLevels(ILog log)
        {
            Console.WriteLine(" ....................... ");
            Console.WriteLine(" . Test All Log Levels . ");
            Console.WriteLine(" ....................... ");

            log.Trace("This is a trace message:");
            log.Debug("This is a debug message .... dub dub dub");
            log.Info("This is a log message.... where do you want to go today?");
            log.Warn("This is a warn message..... Warning! Warning! Dr. Evil is out to no good again");
            log.Error("Error message blah", new Exception("this is an exception message"));
            log.Fatal("Nuclear Power station alert... evacuate immediately!!!!", new Exception("Nuclear leak Exception"));
        }

        /// <summary>
        /// Unlike TestAllLevels, each call is guarded by its matching Is...Enabled property. The
        /// checks are independent, so every level the logger reports as enabled prints one line. At
        /// a trace threshold six lines would appear if all six properties are true.
        /// </summary>
        public static void CheckLogLevels(ILog log)
        {
            // check with each type on log levels
            if (log.IsTraceEnabled)
                log.Trace("Tracing 1, 2 and 3.... ");
            if (log.IsDebugEnabled)
                log.Debug("This is a debug message");
            if (log.IsInfoEnabled)
                log.Info("This is an info message....");
            if (log.IsWarnEnabled)
                log.Warn("This is a warning message...");
            if (log.IsErrorEnabled)
                log.Error("This is a ERROR message...");
            if (log.IsFatalEnabled)
                log.Fatal("This is a Fatal ERROR message...");
        }

	    /// <summary>
	    /// Windows-only P/Invoke into the Win32 SetEnvironmentVariable, which returns nonzero on
	    /// success. It changes the environment of the running process only.
	    /// </summary>
	    [DllImport("Kernel32.dll")]
	    public static extern int SetEnvironmentVariable(string name, string value);

        [STAThread]
        static void Main(string[] args)
        {
            Console.WriteLine(" ******************************************** ");
            Console.WriteLine(" * Start Log Tests                          * ");
            Console.WriteLine(" ******************************************** ");
            Console.WriteLine();

	        // This runs before the first LogFactory call, so any code that reads the process
	        // environment while loggers are being set up sees this value. The return value is not
	        // checked.
	        SetEnvironmentVariable("SERVER_ENV", "Production");

			Console.WriteLine(" >>----------------------------------------------------------------<< ");
            Console.WriteLine(" >> SimpleLogger Test                                              << ");
            Console.WriteLine(" >>----------------------------------------------------------------<< ");
            // The three tests run one after another in the same process. Any state that one
            // factory sets up stays in place while the next test runs.
            SimpleLoggerTest.RunTest();
            Console.WriteLine();

            Console.WriteLine(" >>----------------------------------------------------------------<< ");
            Console.WriteLine(" >> SystemLogger Test                                              << ");
            Console.WriteLine(" >>----------------------------------------------------------------<< ");
            SystemTraceLoggerTest.RunTest();
            Console.WriteLine();

            Console.WriteLine(" >>----------------------------------------------------------------<< ");
            Console.WriteLine(" >> log4net Test                                                   << ");
            Console.WriteLine(" >>----------------------------------------------------------------<< ");
            Log4NetTest.RunTest();
            Console.WriteLine();

            Console.WriteLine();
            Console.WriteLine(" ******************************************** ");
            Console.WriteLine(" * Log Tests Completed                      * ");
            Console.WriteLine(" ******************************************** ");
            Console.WriteLine();
            Console.WriteLine(" Press <Enter> key to continue");
            // Blocks until Enter so the console window stays open and the output can be read.
            Console.ReadLine();
        }
    }

    /// <summary>
    /// Exercises the default factory's logger as the concrete SimpleLogger type, so members beyond
    /// ILog, such as the threshold setters and Performance, can be called.
    /// </summary>
    internal class SimpleLoggerTest
    {
        [STAThread]
        public static void RunTest()
        {
            // The default factory must return a SimpleLogger. Otherwise the as-cast yields null
            // and the first member access in GetLoggerInfo throws a NullReferenceException.
            SimpleLogger log = LogFactory.GetLogger(typeof(SimpleLoggerTest)) as SimpleLogger;
            Console.WriteLine(" ** Start Simple logger Tests **");
            LogTests.GetLoggerInfo(log);
            LogTests.TestAllLevels(log);
            Console.WriteLine();
            
            Console.WriteLine(" ................................ ");
            Console.WriteLine(" Test Trace Threshold (Priority) ");
            Console.WriteLine(" ................................. ");
            // The level names are spelled in different cases across these assignments ("trace",
            // "Debug", "INFO", "Warn"), so the string setter is exercised with several spellings.
            // The same logger instance is reused, so each threshold replaces the previous one.
            log.LogThresholdLevel = "trace";
            LogTests.CheckLogLevels(log);
            Console.WriteLine();

            Console.WriteLine(" ................................ ");
            Console.WriteLine(" Test Debug Threshold (Priority) ");
            Console.WriteLine(" ................................. ");
            log.LogThresholdLevel = "Debug";
            LogTests.CheckLogLevels(log);
            Console.WriteLine();

            Console.WriteLine(" ................................ ");
            Console.WriteLine(" Test Info Threshold (Priority) ");
            Console.WriteLine(" ................................. ");
            log.LogThresholdLevel = "INFO";
            LogTests.CheckLogLevels(log);
            Console.WriteLine();

            Console.WriteLine(" ................................ ");
            Console.WriteLine(" Test Warn Threshold (Priority) ");
            Console.WriteLine(" ................................. ");
            log.LogThresholdLevel = "Warn";
            LogTests.CheckLogLevels(log);
            Console.WriteLine();

            Console.WriteLine(" ................................ ");
            Console.WriteLine(" Test Error Threshold (Priority) ");
            Console.WriteLine(" ................................. ");
            // For Error and Fatal the enum-based SetLogLevel is used instead of the string
            // property, so both ways of setting the threshold are covered.
            log.SetLogLevel(LogLevel.Error);
            LogTests.CheckLogLevels(log);
            Console.WriteLine();

            Console.WriteLine(" ................................ ");
            Console.WriteLine(" Test Fatal Threshold (Priority) ");
            Console.WriteLine(" ................................. ");
            log.SetLogLevel(LogLevel.Fatal);
            LogTests.CheckLogLevels(log);
            Console.WriteLine();
            
            // PERFORMANCE TEST
            Console.WriteLine(" ................................ ");
            Console.WriteLine(" PERFORMANCE test                 ");
            Console.WriteLine(" ................................. ");
            // This runs while the threshold is still Fatal from the step above. The timestamp
            // comes from DateTime.Now.ToString(), so its format follows the current culture.
            log.Performance("This is Performance Test : " + DateTime.Now.ToString());

            Console.WriteLine();
            Console.WriteLine(" *** SimpleLoggerTest Completed. ***");
        }
    }

    /// <summary>
    /// Repeats the SimpleLoggerTest sequence step for step, but obtains its logger from a factory
    /// chosen by type-name string rather than from the default factory.
    /// </summary>
    internal class SystemTraceLoggerTest
    {
        [STAThread]
        public static void RunTest()
        {
            // GetFactory receives a fully qualified type name, and the result is cast to
            // SystemTraceLogger. If a different logger type comes back, the as-cast gives null and
            // GetLoggerInfo throws on first use.
            SystemTraceLogger log = LogFactory.GetLogger(typeof(SystemTraceLoggerTest),
                                                         LogFactory.GetFactory("Dotnet.Commons.Logging.Impl.SystemTraceLoggerFactory")) as SystemTraceLogger;
            Console.WriteLine(" ** Start SystemTrace logger Tests **");
            LogTests.GetLoggerInfo(log);
            LogTests.TestAllLevels(log);
            Console.WriteLine();
            
            Console.WriteLine(" ................................ ");
            Console.WriteLine(" Test Trace Threshold (Priority) ");
            Console.WriteLine(" ................................. ");
            log.LogThresholdLevel = "trace";
            LogTests.CheckLogLevels(log);
            Console.WriteLine();

            Console.WriteLine(" ................................ ");
            Console.WriteLine(" Test Debug Threshold (Priority) ");
            Console.WriteLine(" ................................. ");
            log.LogThresholdLevel = "Debug";
            LogTests.CheckLogLevels(log);
            Console.WriteLine();

            Console.WriteLine(" ................................ ");
            Console.WriteLine(" Test Info Threshold (Priority) ");
            Console.WriteLine(" ................................. ");
            log.LogThresholdLevel = "INFO";
            LogTests.CheckLogLevels(log);
            Console.WriteLine();

            Console.WriteLine(" ................................ ");
            Console.WriteLine(" Test Warn Threshold (Priority) ");
            Console.WriteLine(" ................................. ");
            log.LogThresholdLevel = "Warn";
            LogTests.CheckLogLevels(log);
            Console.WriteLine();

            Console.WriteLine(" ................................ ");
            Console.WriteLine(" Test Error Threshold (Priority) ");
            Console.WriteLine(" ................................. ");
            log.SetLogLevel(LogLevel.Error);
            LogTests.CheckLogLevels(log);
            Console.WriteLine();

            Console.WriteLine(" ................................ ");
            Console.WriteLine(" Test Fatal Threshold (Priority) ");
            Console.WriteLine(" ................................. ");
            log.SetLogLevel(LogLevel.Fatal);
            LogTests.CheckLogLevels(log);
            Console.WriteLine();
            
            // PERFORMANCE TEST
            Console.WriteLine(" ................................ ");
            Console.WriteLine(" PERFORMANCE test                 ");
            Console.WriteLine(" ................................. ");
            // As in SimpleLoggerTest, Performance is called with the threshold left at Fatal.
            log.Performance("This is Performance Test : " + DateTime.Now.ToString());

            Console.WriteLine();
            Console.WriteLine(" *** SystemTrace Test Completed. ***");
        }
    }

    /// <summary>
    /// Uses log4net through the factory and changes levels by reloading configuration rather than
    /// through setters on the logger. Only ILog members are used.
    /// </summary>
    internal class Log4NetTest
    {
        [STAThread]
        public static void RunTest()
        {
            // The factory is located by its type name together with a second string argument. The
            // logger is kept as ILog, with no cast, so nothing here depends on its concrete type.
            ILog log = LogFactory.GetLogger(typeof(Log4NetTest),
                                            LogFactory.GetFactory("Dotnet.Commons.Logging.Impl.Log4NetFactory", "Dotnet.Commons.Logging.Log4net"));
            Console.WriteLine(" ** Start Log4Net logger Tests **");
            LogTests.GetLoggerInfo(log);
            LogTests.TestAllLevels(log);
            Console.WriteLine();
            
            Console.WriteLine(" ................................ ");
            Console.WriteLine(" Test Trace Threshold (Priority) ");
            Console.WriteLine(" ................................. ");
            // The level is changed by pointing log4net at a different configuration file while the
            // same ILog instance is kept. CheckLogLevels then shows whether that instance reflects
            // the reloaded level. The paths are relative and start with "..", so they resolve
            // against the current working directory and the program must be started from the
            // expected folder.
            Log4netUtils.ChangeConfigFile(@"../log4netConfigs/TraceLevel.config");
            LogTests.CheckLogLevels(log);
            Console.WriteLine();

            Console.WriteLine(" ................................ ");
            Console.WriteLine(" Test Debug Threshold (Priority) ");
            Console.WriteLine(" ................................. ");
            Log4netUtils.ChangeConfigFile(@"../log4netConfigs/DebugLevel.config");
            LogTests.CheckLogLevels(log);
            Console.WriteLine();

            Console.WriteLine(" ................................ ");
            Console.WriteLine(" Test Info Threshold (Priority) ");
            Console.WriteLine(" ................................. ");
            Log4netUtils.ChangeConfigFile(@"../log4netConfigs/infoLevel.config");
            LogTests.CheckLogLevels(log);
            Console.WriteLine();

            Console.WriteLine(" ................................ ");
            Console.WriteLine(" Test Warn Threshold (Priority) ");
            Console.WriteLine(" ................................. ");
            Log4netUtils.ChangeConfigFile(@"../log4netConfigs/warnLevel.config");
            LogTests.CheckLogLevels(log);
            Console.WriteLine();

            Console.WriteLine(" ................................ ");
            Console.WriteLine(" Test Error Threshold (Priority) ");
            Console.WriteLine(" ................................. ");
            // Error is the last threshold tested here; unlike the other two tests, this one has no
            // Fatal step and no Performance call.
            Log4netUtils.ChangeConfigFile(@"../log4netConfigs/errorLevel.config");
            LogTests.CheckLogLevels(log);
            Console.WriteLine();

            Console.WriteLine();
            Console.WriteLine(" *** Log4NetTest Completed. ***");
            Console.WriteLine();
        }
    }
}

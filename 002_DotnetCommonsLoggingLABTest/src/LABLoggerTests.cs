/*
 * A console program that gets a logger from the logging factory, prints its concrete type and
 * current level, and then writes one message at each of the six levels. It then sets the logger's
 * threshold to Trace, Debug, Info, Warn and Error in turn, and after each change writes messages
 * guarded by the logger's enabled checks. Main calls RunTest, which uses the same logger instance
 * for every step. Each threshold set by RunTest stays in effect until the next one, so the order
 * of those steps shapes the output.
 */
using System;
using Dotnet.Commons.Logging.Impl;

/// <summary> LIABLoggerTests utility class - 
/// provides testing for the LIABLogger
/// component. The tests run will test:
/// - individual log message
/// - trace levels for different priority levels
/// </summary>
namespace Dotnet.Commons.Logging.LAB.Test {

	public sealed class LABLoggerTests {

		/// <summary> GetLoggerInfo - display log information</summary>
		/// <param name="log">an ILog instance
		/// </param>
		public static void  GetLoggerInfo(ILog log) {
			Console.WriteLine(" ................................ ");
			// The full type name shows which concrete logger class the factory actually built.
			Console.WriteLine(" Logger created: {0}", log.GetType().FullName);
            // Enum.GetName returns null when the value matches no named LogLevel constant, and the
            // line then prints with an empty level.
            Console.WriteLine(" Log Level: {0}", Enum.GetName(typeof(LogLevel), log.CurrentLogLevel));
			Console.WriteLine(" ................................ ");
			Console.WriteLine();
		}
		
		/// <summary>  Check all levels a outputting a test message
		/// 
		/// </summary>
		/// <param name="log">an ILog instance
		/// </param>
		public static void  TestAllLevels(ILog log) {
			Console.WriteLine(" ....................... ");
			Console.WriteLine(" . Test All Log Levels . ");
			Console.WriteLine(" ....................... ");

            // These calls are made without any enabled check. Whether each message appears is left
            // to the logger's own filtering against whatever level the factory gave it.
            log.Trace("This is a trace message:");
            log.Debug("This is a debug message .... dub dub dub");
            log.Info("This is a log message.... where do you want to go today?");
            log.Warn("This is a warn message..... Warning! Warning! Dr. Evil is out to no good again");
            // Error is the only call here that passes an exception along with its text.
            log.Error("Error message blah", new Exception("this is an exception message"));
            log.Fatal("Nuclear Power station alert... evacuate immediately!!!!");

		}
		
		/// <summary>  check all levels testing the thresholds
		/// 
		/// </summary>
		/// <param name="log">
		/// </param>
		public static void  CheckLogLevels(ILog log) {
            // Each message is written only if its matching Is...Enabled property returns true. The
            // set of lines printed under each threshold heading therefore shows which levels that
            // threshold lets through.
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
		
		/// <summary>  RunTest - executes test cases on a LIAB logger.</summary>
		public static void  RunTest() {
            // The factory is named by a type-name string and an assembly-name string, and the
            // logger is requested for this class's type.
            ILog log = LogFactory.GetLogger(typeof(LABLoggerTests), LogFactory.GetFactory("Dotnet.Commons.Logging.Impl.LABFactory", "Dotnet.Commons.Logging.LAB"));

			Console.WriteLine(" ** Start LAB logger Tests **");
			
			GetLoggerInfo(log);
			TestAllLevels(log);
			Console.WriteLine(); 
			
			//Examine how the log will behave given different thresholds (logLevels)
			Console.WriteLine(" ................................ ");
			Console.WriteLine(" Test Trace Threshold (Priority) ");
			Console.WriteLine(" ................................. ");
			((LABLogger)log).CurrentLogLevel = LogLevel.Trace;
			// This runs on the same instance after the new threshold is assigned, so the checks
			// inside it see Trace.
			CheckLogLevels(log);
			Console.WriteLine();
			
			Console.WriteLine(" ................................ ");
			Console.WriteLine(" Test Debug Threshold (Priority) ");
			Console.WriteLine(" ................................. ");
			((LABLogger)log).CurrentLogLevel = LogLevel.Debug;
			CheckLogLevels(log);
			Console.WriteLine();
			
			Console.WriteLine(" ................................ ");
			Console.WriteLine(" Test Info Threshold (Priority) ");
			Console.WriteLine(" ................................. ");
			((LABLogger)log).CurrentLogLevel = LogLevel.Info;
			CheckLogLevels(log);
			Console.WriteLine();
			
			Console.WriteLine(" ................................ ");
			Console.WriteLine(" Test Warn Threshold (Priority) ");
			Console.WriteLine(" ................................. ");
			((LABLogger)log).CurrentLogLevel = LogLevel.Warn;
			CheckLogLevels(log);
			Console.WriteLine();
			
			Console.WriteLine(" ................................ ");
			Console.WriteLine(" Test Error Threshold (Priority) ");
			Console.WriteLine(" ................................. ");
			((LABLogger)log).CurrentLogLevel = LogLevel.Error;
			CheckLogLevels(log);
			Console.WriteLine();
			
			Console.WriteLine(" *** LIAB Log Test Completed. ***");
			Console.WriteLine();
		}
		
		/// <summary> Basic liab test
		/// liab tests that you can run in order to test the component functionality.
		/// </summary>
        [STAThread]
		static void  Main(System.String[]args) {
			Console.WriteLine(" ******************************************** ");
			Console.WriteLine(" * Start Log Tests                          * ");
			Console.WriteLine(" ******************************************** ");
			Console.WriteLine();
			
			Console.WriteLine(" >>----------------------------------------------------------------<< ");
			Console.WriteLine(" >> LIABLogger Test                                              << ");
			Console.WriteLine(" >>----------------------------------------------------------------<< ");
			// All the logger work happens inside RunTest; Main only adds banners around it.
			RunTest();
			Console.WriteLine();
			Console.WriteLine();
			
			Console.WriteLine(" ******************************************** ");
			Console.WriteLine(" * Log Tests Completed                      * ");
			Console.WriteLine(" ******************************************** ");
			Console.WriteLine();
			
			Console.WriteLine(" Press <Enter> key to continue");
			// This blocks until Enter is pressed, which keeps the console window open so the
			// output can be read.
			Console.ReadLine();
		}
	}
}

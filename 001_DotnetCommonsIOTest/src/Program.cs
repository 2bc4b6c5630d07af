using System;
using Dotnet.Commons.IO.Test.ReaderWriter;

namespace Dotnet.Commons.IO.Test
{
	/// <summary>
	/// This is the Main entry point for this project. Not a real test case.
	/// </summary>
	class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// Runs every fixture without NUnit, in this order.
			FileUtilsTest.Execute();
			StreamUtilsTest.Execute();
			BinaryFileReaderWriterTest.ExecuteTests();
			CsvReaderWriterTest.ExecuteTests();
			
			// Keeps the console window open until Enter is pressed.
			Console.WriteLine("Press <Enter> to continue");
			Console.ReadLine();
		}
	}
}

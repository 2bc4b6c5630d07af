/*
 * Tests CsvReader and CsvWriter against real files. The reader parses TestData/Test.csv into rows
 * of fields. The writer's output, written with a '|' separator, is read back by a reader given the
 * same separator and compared row by row. Both are disposed through using blocks, and ExecuteTests
 * runs the two tests outside NUnit.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Dotnet.Commons.IO.ReaderWriter;
using NUnit.Framework;

namespace Dotnet.Commons.IO.Test.ReaderWriter
{
	/// <summary>
	/// A few tests for the CsvReaderTest class
	/// </summary>
	[TestFixture]
	public class CsvReaderWriterTest
	{
		[SetUp]
		public void InitTest()
		{
			Console.WriteLine("----------------------------------------------------");
			Console.WriteLine(" CvsReaderWriterTest Tests");
			Console.WriteLine("----------------------------------------------------");
		}

		[TearDown]
		public void CleanUp()
		{
			Console.WriteLine("----------------------------------------------------");
			Console.WriteLine(" End of CvsReaderWriterTest Tests");
			Console.WriteLine("----------------------------------------------------");
		}

		[Test]
		public void TestCsvReader()
		{
			Console.WriteLine("TestCsvReader() Tests");
			string input = "TestData/Test.csv";
			List<string[]> csvLines = new List<string[]>();
			using (CsvReader reader = new CsvReader(input))
			{
				// GetCsvLine returns one row's fields per call and null once the input runs out,
				// which ends the loop.
				string[] fields = reader.GetCsvLine();
				while(fields!=null)
				{
					// Every row in Test.csv must split into exactly five fields.
					Assert.AreEqual(5,fields.Length);
					csvLines.Add(fields);
					fields = reader.GetCsvLine();
				} 
			}

			// The file must yield four rows in total.
			Assert.AreEqual(4,csvLines.Count);
			
			//What does the first line look like?
			Assert.AreEqual("Bailey",csvLines[0][0]);
			Assert.AreEqual("Martin",csvLines[0][1]);
			// Field 3 contains commas yet must come back as a single field, so the reader must not
			// split on commas inside it.
			Assert.AreEqual("123 Little Tokyo, Tokyo, Japan",csvLines[0][3]);
			Console.WriteLine("{0},{1},{2},\"{3}\",{4}",csvLines[0][0],csvLines[0][1],
				csvLines[0][2],csvLines[0][3],csvLines[0][4]);
			// Row 1 holds a different address in the same column.
			Assert.AreNotEqual("123 Little Tokyo, Tokyo, Japan",
				csvLines[1][3]);
			Assert.AreEqual("Gates",csvLines[3][0]);
			Console.WriteLine("{0},{1},{2},\"{3}\",{4}",csvLines[3][0],csvLines[3][1],
				csvLines[3][2],csvLines[3][3],csvLines[3][4]);
		}

		[Test]
		public void TestCsvWriter()
		{
			string output = TempFileUtils.GetSystemTempDirectory()+
				this.GetType().Name+"CsvWriterTest.csv";

			List<string[]> csvLines = new List<string[]>();
			string[] fields = new string[] { "row0col0", "row0col1", "row0col2", "row0col3"};
			string[] fields2 = new string[] { "row1col0", "row1col1", "row1col2", "row1col3"};
			string[] fields3 = new string[] { "row2col0", "row2col1", "row2col2", "row2col3"};
			csvLines.Add(fields);
			csvLines.Add(fields2);
			csvLines.Add(fields3);

			using (CsvWriter writer = new CsvWriter(output))
			{
				// Set before any row is written, so every row uses '|'. The reader below is given
				// the same char.
				writer.Separator = '|';
				foreach (string[] csvLine in csvLines)
				{
					writer.WriteFields(csvLine);
				}
				// Close is called inside the using block, and Dispose still runs at the end of the
				// block.
				writer.Close();
			}

			FileInfo outFile = new FileInfo(output);
			Assert.IsTrue(outFile.Exists);

			//Verify file contents directly with Reader
			using (CsvReader reader = new CsvReader(output,'|'))
			{
				string[] line = reader.GetCsvLine();
				// NUnit compares the arrays element by element, so all four fields of each row
				// must survive the round trip unchanged.
				Assert.AreEqual(csvLines[0],line);
				line = reader.GetCsvLine();
				Assert.AreEqual(csvLines[1],line);
				line=reader.GetCsvLine();
				Assert.AreEqual(csvLines[2],line);
			}

			// Clean up the output file
			outFile.Delete();
			// Refresh so that Exists reports the deletion instead of the cached true.
			outFile.Refresh();
			Assert.IsTrue(!outFile.Exists);
		}
		#region Execute All Tests
		public static void ExecuteTests()
		{
			CsvReaderWriterTest t = new CsvReaderWriterTest();
			t.InitTest();
			t.TestCsvReader();
			t.TestCsvWriter();
			t.CleanUp();
		}
		#endregion
	}
}

/*
 * Checks that BinaryFileReader and BinaryFileWriter round-trip whole files. A JPEG and a PDF from
 * TestData are read into memory, written to a temp file and compared to the originals by length
 * and content, with read and write times printed in milliseconds. ExecuteTests runs the same steps
 * outside NUnit and calls InitTest and CleanUp itself.
 */
using System;
using System.IO;
using Dotnet.Commons.IO.ReaderWriter;
using NUnit.Framework;

namespace Dotnet.Commons.IO.Test.ReaderWriter
{
	/// <summary>
	/// A few tests for the BinaryFileReaderTest class
	/// </summary>
	[TestFixture]
	public class BinaryFileReaderWriterTest
	{
		[SetUp]
		public void InitTest()
		{
			Console.WriteLine("----------------------------------------------------");
			Console.WriteLine(" BinaryFileReaderTest Tests");
			Console.WriteLine("----------------------------------------------------");
		}

		[TearDown]
		public void CleanUp()
		{
			Console.WriteLine("----------------------------------------------------");
			Console.WriteLine(" End of BinaryFileReaderTest Tests");
			Console.WriteLine("----------------------------------------------------");
		}

		[Test]
		public void TestReadandWriteEntireFile()
		{
			// The paths are relative to the working directory.
			string jpegFilepath = "TestData/Image2.jpg";
			testReadandWriteEntireFile(jpegFilepath);

			string pdfFilepath = "TestData/test.pdf";
			testReadandWriteEntireFile(pdfFilepath);
		}

		private void testReadandWriteEntireFile(string filename)
		{
			Console.WriteLine("TestReadandWriteEntireFile() Tests");
			// Environment.TickCount counts milliseconds since system start, so the difference of
			// the two readings is the elapsed read time.
			int startTime = Environment.TickCount;
			byte[] buff = BinaryFileReader.ReadEntireFile(filename);
			int endTime = Environment.TickCount;
			Console.WriteLine("For the Read...");
			Console.WriteLine(">> Start Time: {0}",startTime.ToString());
			Console.WriteLine(">> End Time: {0}",endTime.ToString());
			Console.WriteLine(">> Elapsed Time: {0} ms", endTime-startTime);
			
			FileInfo fi1 = new FileInfo(filename);
			// The buffer must hold the whole file, so its length equals the file size.
			Assert.AreEqual(fi1.Length,buff.Length);

			//now write out jpeg file under a temporary filename
			//using the BinaryFileWriter
			string tempFilename = TempFileUtils.GetSystemTempDirectory()+
				this.GetType().Name+"tmp"+ fi1.Extension;
			// The temp name keeps the source extension, so the JPEG run and the PDF run write
			// different files.
			FileInfo tempFile = new FileInfo(tempFilename);
			
			// Any leftover from a previous run is deleted, so the later checks see only this
			// write.
			if (tempFile.Exists)
			{
				tempFile.Delete();
			}
			tempFile.Refresh();
			int startWriteTime = Environment.TickCount;
			BinaryFileWriter.WriteEntireFile(tempFilename, buff,true);
			tempFile.Refresh();
			int endWriteTime = Environment.TickCount;
			Console.WriteLine("For the Write...");
			Console.WriteLine(">> Start Time: {0}",startWriteTime.ToString());
			Console.WriteLine(">> End Time: {0}",endWriteTime.ToString());
			Console.WriteLine(">> Elapsed Time: {0} ms", endWriteTime-startWriteTime);

			// Refresh so that Exists and Length reflect the written file rather than cached
			// values.
			tempFile.Refresh();
			Assert.IsTrue(tempFile.Exists);
			Assert.AreEqual(fi1.Length ,tempFile.Length);

			// compare the two jpeg-s, temp and original
			Assert.IsTrue(FileUtils.Compare(fi1.FullName,tempFile.FullName));			
		}
		
		#region Execute All Tests
		public static void ExecuteTests()
		{
			BinaryFileReaderWriterTest t = new BinaryFileReaderWriterTest();
			t.InitTest();
			t.TestReadandWriteEntireFile();
			t.CleanUp();
		}

		#endregion
	}
}

/*
 * Tests the StreamUtils copy and read helpers on in-memory streams and on TestData/App.ico.
 * createPopulatedStream builds a MemoryStream of known bytes and rewinds it, so each expected
 * value can be worked out from its position. Execute runs the tests in sequence outside NUnit.
 */
using System;
using System.IO;
using NUnit.Framework;


namespace Dotnet.Commons.IO.Test
{
	/// <summary>
	/// A few tests for the StreamUtils class
	/// </summary>
	[TestFixture]
	public class StreamUtilsTest
	{
		/// <summary>
		/// Writes len bytes where position p holds (p + 1) % 256, so position 0 holds 1 and
		/// position 255 holds 0. It then seeks back to the start so callers read from the first
		/// byte.
		/// </summary>
		private Stream createPopulatedStream(int len)
		{
			Stream inputStream = new MemoryStream();
			for (int i = 1;i <= len;i++)
			{
				inputStream.WriteByte((byte)(i % 256));
			}

			inputStream.Seek(0, SeekOrigin.Begin);
			return inputStream;
		}

		[Test]
		public void TestCopyExact()
		{
			Console.WriteLine("TestCopyExact");
			
			Stream inputStream = createPopulatedStream(127);
			using (Stream outputStream = new MemoryStream())
			{
				// Copies 127 bytes, which is the whole input stream.
				StreamUtils.CopyExact(inputStream, outputStream, 127);
			
				// Both streams are rewound, so the comparison reads each from byte 0 regardless of
				// where the copy left their positions.
				inputStream.Seek(0, SeekOrigin.Begin);
				outputStream.Seek(0, SeekOrigin.Begin);

				Assert.AreEqual(127, outputStream.Length);

				for (int i = 0;i < 127;i++)
				{
					Assert.AreEqual(inputStream.ReadByte(), outputStream.ReadByte());
				}
			}
		}
		
		[Test]
		public void TestCopy_byteArrayToOutputStream()
		{
			Console.WriteLine("TestCopy_byteArrayToOutputStream");
			Stream outputStream = new MemoryStream();

			byte[] buffer = new byte[] { 0, 7, 165, 155, 169, 212, 45, 65 };

			// Only the output length is checked, not the eight byte values.
			StreamUtils.Copy(buffer, outputStream);

			Assert.AreEqual(buffer.Length, outputStream.Length, "Size different");
		}

		[Test]
		public void TestCopy_inputStreamToOutputStream()
		{
			Console.WriteLine("TestCopy_inputStreamToOutputStream");
			FileStream fis = File.OpenRead(@"TestData/App.ico");
			Stream byteArrayOutputStream = new MemoryStream();
			// Copy returns the number of bytes copied, which must equal the file length.
			int bytesCopied = StreamUtils.Copy(fis, byteArrayOutputStream);
			Assert.AreEqual(fis.Length, bytesCopied);
			Assert.AreEqual(fis.Length, byteArrayOutputStream.Length);

			//now write out this data to file and make sure it is
			//the same data
			string tempFilename = TempFileUtils.GetSystemTempDirectory()+
				this.GetType().Name+"App.ico";
			FileStream fos = File.OpenWrite(tempFilename);
			// GetBytes yields the MemoryStream's contents as an array, which is written to a temp
			// file and compared with the source.
			byte[] buff = StreamUtils.GetBytes(byteArrayOutputStream);
			Assert.AreEqual(byteArrayOutputStream.Length, buff.Length);
			fos.Write(buff,0,buff.Length);
			fos.Close();

			Assert.IsTrue(FileUtils.Compare(@"TestData/App.ico",tempFilename));
			// Deletes the temp copy before the streams are closed and disposed.
			FileUtils.Delete(tempFilename);
			fis.Close();
			byteArrayOutputStream.Close();
			fis.Dispose();
			byteArrayOutputStream.Dispose();
		}

		[Test]
		public void TestReadExact()
		{
			Console.WriteLine("TestReadExact");
			Stream inputStream = createPopulatedStream(255);

			byte[] buf = new byte[1024];
			
			StreamUtils.ReadExact(inputStream, buf, 4, 10, 10);
			// The byte at stream position 4 is (4 + 1) % 256 = 5, so buf[10] == 5 matches reading
			// from position 4 into buf starting at index 10.
			Assert.AreEqual(5, buf[10]);
			inputStream.Close();
			inputStream.Dispose();

			int len = 10000;
			Stream inputStream2 = createPopulatedStream(len);
			StreamUtils.ReadExact(inputStream2, buf, 8000, 100, 10);
			// Position 8000 holds 8001 % 256 = 8001 - 31 * 256 = 65, which buf[100] must equal.
			Assert.AreEqual(65, buf[100]);
		}

		public static void Execute()
		{
			Console.WriteLine();
			Console.WriteLine("********************************************************");
			Console.WriteLine (" Start of StreamUtilsTest ");
			Console.WriteLine("********************************************************");
			StreamUtilsTest  t = new StreamUtilsTest ();
			t.TestCopy_inputStreamToOutputStream();
			t.TestCopy_byteArrayToOutputStream();
			t.TestCopyExact();
			t.TestReadExact();
			Console.WriteLine();
			Console.WriteLine("********************************************************");
			Console.WriteLine (" End of StreamUtilsTest ");
			Console.WriteLine("********************************************************");
		}
	}
}

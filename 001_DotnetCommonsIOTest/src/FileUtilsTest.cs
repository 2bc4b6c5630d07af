/*
 * Exercises FileUtils and TempFileUtils against real files in the system temp directory and in the
 * TestData folder beside the working directory. Before each NUnit test, Init makes sure a small
 * ASCII dummy file exists in the temp directory, and Cleanup deletes it after the test. fiTestFile
 * and tempdir are the state the tests share. Several tests create their own scratch files or
 * folders, check them through FileInfo after a Refresh, and remove them again. Execute runs the
 * same tests in a fixed order without NUnit and calls Init and Cleanup just once around all of
 * them.
 */
using System;
using System.IO;
using System.Text;
using NUnit.Framework;
using System.Collections;


namespace Dotnet.Commons.IO.Test
{
	/// <summary>
	/// A few tests for FileUtils class
	/// </summary>
	[TestFixture]
	public class FileUtilsTest
	{
		/// <summary>
		/// Name of the dummy file that Init places in the system temp directory and that Cleanup
		/// deletes after each test.
		/// </summary>
		private const string TEST_DUMMY_FILE = "Dotnet.Commons.IO.TestFile.txt";

		/// <summary>
		/// Shared handle to the dummy file. Tests call Refresh on it because FileInfo caches
		/// Exists, Length and timestamps from its first read.
		/// </summary>
		private FileInfo fiTestFile;
		/// <summary>
		/// Temp path as returned by Path.GetTempPath, which ends with a directory separator, so
		/// TestSaveBinaryFile can append a file name to it directly.
		/// </summary>
		private string tempdir;

		/// <summary>
		/// Runs before each test. It writes the file only when it is absent, so a file left by an
		/// earlier run is reused as it stands.
		/// </summary>
		[SetUp]
		public void Init()
		{
			FileStream fs = null;
			this.tempdir = Path.GetTempPath();
			this.fiTestFile = new FileInfo(tempdir + Path.DirectorySeparatorChar + TEST_DUMMY_FILE);

			if (!fiTestFile.Exists)
			{
				string testString = " The quick brown fox jumps over the lazy dog.";
				// The sentence with its leading space is 45 ASCII characters, so the file holds 45
				// bytes.
				byte[] buf = Encoding.ASCII.GetBytes (testString);
				fs = fiTestFile.OpenWrite();
				fs.Write ( buf, 0, buf.Length);
				fs.Close ();
				// Refresh so that the cached Exists reads true before any test uses it.
				fiTestFile.Refresh();
			}
		}

		/// <summary>
		/// Runs after each test and calls Refresh first, since the cached Exists may be stale once
		/// a test has worked on the file.
		/// </summary>
		[TearDown]
		public void Cleanup()
		{
			this.fiTestFile.Refresh();
			if (this.fiTestFile.Exists)
			{
				this.fiTestFile.Delete();
			}
		}

		[Test]
		public void TestCopyFile()
		{
			Console.WriteLine("Test FileUtils.CopyFile");
			
			// The target sits in a Dotnet.Commons.IO.Test subfolder of the temp directory, and
			// this test does not create that folder itself.
			string tempdir2 = this.tempdir + "Dotnet.Commons.IO.Test" + Path.DirectorySeparatorChar;
			string testFilenameCopiedTo = tempdir2 + "CopyToFilename.txt";

			// Clean up before executing test
			FileInfo testTargetFI = new FileInfo(testFilenameCopiedTo);
			// Removes a target left by an earlier run, so the existence check after the copy shows
			// this copy's own result.
			if (testTargetFI.Exists)
			{
				testTargetFI.Delete();
				testTargetFI.Refresh();
			}
			Assert.IsFalse (testTargetFI.Exists);

			// ready for testing
			// setup for test
			Console.WriteLine("Test 1. Copy {0} as {1}", fiTestFile.FullName, testTargetFI.FullName);
			Console.WriteLine("        * Assert {0} does not exist : {1}", testTargetFI.FullName, !testTargetFI.Exists);

			FileUtils.CopyFile (this.fiTestFile, testTargetFI);

			Console.WriteLine("        * Assert {0} exists after copy : {1}", testTargetFI.FullName, testTargetFI.Exists);
			Assert.IsTrue (testTargetFI.Exists);
		}

		[Test]
		public void TestCleanDirectory()
		{
			Console.WriteLine("Test FileUtils.CopyFile");
			// Scratch folder named after this class plus _test. It is created on first use and
			// kept between runs.
			string tempdir = TempFileUtils.GetSystemTempDirectory();
			string testdir = tempdir + this.GetType().Name + "_test";
			if (!Directory.Exists(testdir))
			{
				Directory.CreateDirectory(testdir);
			}
			Assert.IsTrue(Directory.Exists(testdir));

			// Emptied first, so the next assertion starts from a known empty folder even if a
			// previous run left files there.
			if (!FileUtils.IsDirectoryEmpty(testdir))
			{
				FileUtils.CleanDirectory(testdir);
			}
			Assert.IsTrue(FileUtils.IsDirectoryEmpty(testdir));
			// Copies from TestData relative to the working directory. The following assertion
			// needs at least one file in it.
			FileUtils.CopyFiles("TestData", testdir);
			Assert.IsTrue(!FileUtils.IsDirectoryEmpty(testdir));
			FileUtils.CleanDirectory(testdir);
			Assert.IsTrue(FileUtils.IsDirectoryEmpty(testdir));
		}

		[Test]
		public void TestSendToRecycleBin()
		{
			Console.WriteLine("Test FileUtils.SendToRecycleBin");
			string tempdir = TempFileUtils.GetSystemTempDirectory();
			string tempfilename = this.GetType().Name + "_dummyFile.txt";
			// CreateTempTextFile returns the full path of the new file, which is wrapped in a
			// FileInfo for the checks.
			string newfile = TempFileUtils.CreateTempTextFile(tempdir, tempfilename, "This is a dummy file to test SendToRecycleBin");
			FileInfo newFileInfo = new FileInfo(newfile);
			Assert.IsTrue(newFileInfo.Exists);
			FileUtils.SendToRecycleBin(newFileInfo);
			// Without this Refresh, Exists would still report the cached true from before the
			// call.
			newFileInfo.Refresh();
			Assert.IsFalse(newFileInfo.Exists);
		}

		[Test]
		public void TestTouch()
		{
			Console.WriteLine("Test FileUtils.Touch");
			
			DateTime oldTime = this.fiTestFile.LastAccessTimeUtc;
			this.fiTestFile.Refresh();
			// Waits one second so the access time set by Touch can be told apart from oldTime even
			// where file timestamps are coarse.
			System.Threading.Thread.Sleep(1000);
			
			FileUtils.Touch( this.fiTestFile );
			this.fiTestFile.Refresh();

			Console.WriteLine("Test 1. Assert file LastAccessTime before touch is {0}, and now is {1}. Change : {2}",
				oldTime, 
				this.fiTestFile.LastAccessTimeUtc,
				this.fiTestFile.LastAccessTimeUtc > oldTime);

			Assert.IsTrue (this.fiTestFile.LastAccessTimeUtc > oldTime, 
				string.Format("fiTestFile.LastAccessTime is {0} and is not > {1}", this.fiTestFile.LastAccessTimeUtc, oldTime));
			Console.WriteLine();


			Console.WriteLine("Test 2. Test a new file is created by Touch");
			
			// DateTime.Now.Millisecond adds a value from 0 to 999 to the name, so repeated runs
			// seldom reuse a name. The IsFalse below needs the file to be new.
			string anotherTestFilename = tempdir + Path.DirectorySeparatorChar + "Dotnet.Commons.IO.TestFile_tmp" + DateTime.Now.Millisecond + ".txt";
			Console.WriteLine("        * Attempting to touch the file '{0}'", anotherTestFilename);
			FileInfo anotherTestFileInfo = new FileInfo( anotherTestFilename );
			Console.WriteLine("        * Assert new file '{0}' does not exist: {1}", anotherTestFileInfo.FullName, !anotherTestFileInfo.Exists);
			Assert.IsFalse( anotherTestFileInfo.Exists );

			FileUtils.Touch( anotherTestFileInfo );
			anotherTestFileInfo.Refresh();
			Console.WriteLine("        * Assert new file '{0}' has been created by Touch(): {1}", anotherTestFileInfo.FullName, File.Exists(anotherTestFilename));
			Assert.IsTrue( File.Exists( anotherTestFilename ) );

			// Removes the created file so that Test 2 again starts from a missing file on the next
			// run.
			if (File.Exists (anotherTestFilename))
			{
				anotherTestFileInfo.Delete();
			}

			Console.WriteLine (" -- Test Completed -- ");
			Console.WriteLine ();
		}

		[Test]
		public void TestFileCompare()
		{
			Console.WriteLine("Test FileUtils.Compare");
			
			// Relative paths resolve against the working directory, so these tests must run where
			// TestData is present.
			FileInfo fi1 = new FileInfo( @"TestData/App.ico" );
			FileInfo fi2 = new FileInfo( @"TestData/App1.ico" );
			FileInfo fi3 = new FileInfo( @"TestData/App2.ico" );
			
			Console.WriteLine("File '{0}' exists? {1}", fi1.FullName, fi1.Exists);
			Assert.IsTrue( fi1.Exists );
			// Assigning Normal replaces every attribute flag, not only ReadOnly.
			if (fi1.IsReadOnly) {fi1.Attributes = FileAttributes.Normal;}

			Console.WriteLine("File '{0}' exists? {1}", fi2.FullName, fi2.Exists);
			Assert.IsTrue( fi2.Exists );
			if (fi2.IsReadOnly) {fi2.Attributes = FileAttributes.Normal;}

			Console.WriteLine("File '{0}' exists? {1}", fi3.FullName, fi3.Exists);
			Assert.IsTrue( fi3.Exists );
			if (fi3.IsReadOnly) {fi3.Attributes = FileAttributes.Normal;}
			
			// Compare is expected to report false for App.ico against App1.ico, for App2.ico
			// against App1.ico, and for the two text files.
			bool sameFile  = FileUtils.Compare( fi1, fi2 );
			Console.WriteLine("Are the file same (expect yes)? {0}", sameFile);
			Assert.IsFalse( sameFile );

			sameFile  = FileUtils.Compare( fi3, fi2 );
			Console.WriteLine("Are the file same (expect false)? {0}", sameFile);
			Assert.IsFalse( sameFile );

			FileInfo fe1 = new FileInfo (@"TestData/TextFile1.txt");
			FileInfo fe2 = new FileInfo (@"TestData/TextFile2.txt");
			sameFile = FileUtils.Compare(fe1, fe2);
			Assert.IsFalse(sameFile);
		}

		[Test]
		public void TestGetDirectoryFileInfo()
		{
			Console.WriteLine("Test FileUtils.GetDirectoryFileInfo");
			
			// Init's dummy file lives in this directory, so under NUnit it is never empty.
			string[] files = FileUtils.GetDirectoryFileInfo( Path.GetTempPath() );
			Assert.IsTrue( files.Length > 0 );

			Console.WriteLine("Files in the directory {0} are:", Path.GetTempPath());
			foreach (string file in files)
			{
				Console.WriteLine(file);
			}
			Console.WriteLine();
			Console.WriteLine();

			// The char argument selects the second overload. The working directory is expected to
			// hold files as well.
			files = FileUtils.GetDirectoryFileInfo( Environment.CurrentDirectory, '|');
			Assert.IsTrue( files.Length > 0 );

			Console.WriteLine("Files in the directory {0} are:", Environment.CurrentDirectory);
			foreach (string file in files)
			{
				Console.WriteLine(file);
			}
		}

		[Test]
		public void TestIsNewer()
		{
			Console.WriteLine("Test FileUtils.IsNewer");
			
			FileInfo file1 = new FileInfo (@"TestData/App.ico");
			FileInfo file2 = new FileInfo (@"TestData/App1.ico");
			
			// No file time lies after the current moment, so IsNewer against DateTime.Now is
			// expected to be false.
			Assert.IsFalse( FileUtils.IsNewer( file1, DateTime.Now ) );
			// Relies on App1.ico in TestData having a later time stamp than App.ico.
			Assert.IsTrue( FileUtils.IsNewer( file2, file1 ) );
		}

		[Test]
		public void ShouldReturnRelativePath()
		{
			Console.WriteLine("Test FileUtils.GetRelativePath");
			Console.WriteLine("Test ShouldReturnRelativePath");

			string rootPath = @"C:\rootPath";
			string expected = "AFile.txt";
			// On Windows this gives C:\rootPath\AFile.txt, and stripping the root and the
			// separator leaves AFile.txt.
			string given = Path.Combine(rootPath, expected);

			Assert.AreEqual(expected, FileUtils.GetRelativePath(rootPath, given));

			rootPath = "C:";
			given = @"C:\ADir";
			// A bare drive root: C:\ADir minus C: and the separator is expected to give ADir.
			Assert.AreEqual("ADir", FileUtils.GetRelativePath(rootPath, given));

			rootPath = @"C:\rootPath";
			given = @"C:\rootPathSimiliar\AFile.txt";
			// C:\rootPathSimiliar begins with the same characters as C:\rootPath but is a
			// different folder, so null is expected rather than Similiar\AFile.txt.
			Assert.IsNull(FileUtils.GetRelativePath(rootPath, given));
		}

		[Test]
		public void ShouldReturnNullRelativePathIfInputsAreNull()
		{
			Console.WriteLine("Test ShouldReturnNullRelativePathIfInputsAreNull");

			// A null in either argument is expected to give null, not an exception.
			Assert.IsNull(FileUtils.GetRelativePath(null, null));
			Assert.IsNull(FileUtils.GetRelativePath(null, "SomeValidFullPath"));
			Assert.IsNull(FileUtils.GetRelativePath("SomeRootPath", null));
		}

		[Test]
		public void ShouldReturnEmptyRelativePathIfRootPathAndFullPathAreEqual()
		{
			Console.WriteLine("ShouldReturnEmptyRelativePathIfRootPathAndFullPathAreEqual");
			string rootPath = @"C:\rootPath";
			
			// rootPath ==  absolutePath
			Assert.AreEqual(String.Empty, FileUtils.GetRelativePath(rootPath, rootPath));
		}

		[Test]
		public void TestReadBinaryFile()
		{
			Console.WriteLine("Test FileUtils.ReadBinaryFile");
			// Unlike the other tests, this path is built from the application base directory, so
			// it does not depend on the working directory.
			FileInfo fi = new FileInfo (System.AppDomain.CurrentDomain.BaseDirectory + @"/TestData/App.ico" );
			byte[] buf = FileUtils.ReadBinaryFile(fi.FullName);
			// The returned byte count must equal the file's length on disk.
			Assert.AreEqual( fi.Length, buf.Length );
		}

		[Test]
		public void TestSaveBinaryFile()
		{
			Console.WriteLine("Test FileUtils.Save");
			FileInfo fi = new FileInfo (System.AppDomain.CurrentDomain.BaseDirectory + @"/TestData/App.ico" );
			byte[] buf = FileUtils.ReadBinaryFile(fi.FullName);
			// tempdir already ends with a separator, so this names App.ico directly inside the
			// temp folder.
			FileUtils.Save (this.tempdir + fi.Name, buf);
			FileInfo newFileInfo = new FileInfo (this.tempdir + fi.Name);
			Assert.IsTrue( newFileInfo.Exists );
			byte[] buf2 = FileUtils.ReadBinaryFile(newFileInfo.FullName);
			// NUnit compares the arrays element by element, so this checks content as well as
			// length.
			Assert.AreEqual(buf, buf2);
			Assert.IsTrue (FileUtils.Compare(fi, newFileInfo ));
			// Removes the copy, and the assertion below confirms it is gone.
			FileUtils.Remove (newFileInfo.FullName);
			newFileInfo.Refresh ();
			Assert.IsFalse( newFileInfo.Exists );
		}
		
		[Test]
		public void TestRemoveAllFiles()
		{
			Console.WriteLine("Test FileUtils.RemoveAll");
			ArrayList fileNames = new ArrayList();
			// The prefix comes from the assembly name, so the wildcard picks up only this test's
			// files, provided no other temp files share the prefix.
			string prefix = GetType().Assembly.GetName().Name + "_temp_";
			
			for (int i = 0;i < 5;i++)
			{
				string filename = prefix + i.ToString() + ".temp";
				// Creates five files, named prefix0.temp through prefix4.temp.
				TempFileUtils.CreateTempTextFile(tempdir, filename);
				fileNames.Add(filename);
			}
			
			// The count check and the Contains loop together require the pattern to match exactly
			// the five names, with no extras and none missing.
			FileInfo[] files = FileUtils.GetFilesMatchWildCard(tempdir + "/" + prefix + "*.temp");
			Assert.AreEqual(fileNames.Count,files.Length);
			foreach (FileInfo f in files)
			{
				Assert.IsTrue(fileNames.Contains(f.Name));
			}
			
			// RemoveAll takes the same wildcard path. The empty result afterwards confirms that
			// every match was deleted.
			FileUtils.RemoveAll(tempdir + "/" + prefix + "*.temp");
			
			Console.WriteLine("Test FileUtils.GetFilesMatchWildCard");
			files = FileUtils.GetFilesMatchWildCard(tempdir + "/" + prefix + "*.temp");
			Assert.AreEqual(0,files.Length);
		}


		/// <summary>
		/// Runs the tests without NUnit. Init and Cleanup run once around the whole sequence, so
		/// all tests share one dummy file, and the first failing assertion throws and stops the
		/// rest.
		/// </summary>
		public static void Execute()
		{
			Console.WriteLine();
			Console.WriteLine("********************************************************");
			Console.WriteLine (" Start of FileUtilsTest ");
			Console.WriteLine("********************************************************");
			FileUtilsTest tester = new FileUtilsTest();
			tester.Init();
			tester.TestCopyFile();
			tester.TestIsNewer();
			tester.TestFileCompare();
			tester.TestReadBinaryFile();
			tester.TestSaveBinaryFile();
			tester.TestRemoveAllFiles();
			tester.ShouldReturnEmptyRelativePathIfRootPathAndFullPathAreEqual();
			tester.ShouldReturnNullRelativePathIfInputsAreNull();
			tester.ShouldReturnRelativePath();
			tester.TestTouch();
			tester.TestCleanDirectory();
			tester.TestSendToRecycleBin();
			tester.Cleanup();
			Console.WriteLine();
			Console.WriteLine("********************************************************");
			Console.WriteLine (" End of FileUtilsTest ");
			Console.WriteLine("********************************************************");
		}
	}
}

/*
 * Tests reading, writing and deleting records in the DMS data files, opened together with their
 * layout files. SampleDms.Fresh runs before every test, and each test uses its own file number,
 * from 50 to 53. The Open helper pairs a .DAT file under DATA with the .FID file of the same name
 * in a layout subfolder, and asserts a 0 return, which marks success across these calls.
 */
using System;
using VeltaRio.Common;
using Xunit;

namespace GarbeTro.Tests
{
	/// <summary>
	/// ApgFile on the sample DMS files, through the avb32 stand-in.
	/// </summary>
	public class DmsFileTests
	{
		private const string DATA = @"C:\APG\DATA\";
		private const string LAYOUTS = @"C:\APG\AD\";

		public DmsFileTests()
		{
			SampleDms.Fresh();
		}

		[Fact]
		public void PositionAndReadARecordByKey()
		{
			ApgFile headers = Open("ASROFWM", @"S\", 50);
			// The file is positioned on key 100103 before Read loads that record, and both calls
			// return 0.
			Assert.Equal(0, headers.Posn("100103"));
			Assert.Equal(0, headers.Read());
			Assert.Equal("Peter Quinn", headers.FidGet("NAME").Trim());
			Assert.Equal(7, headers.FidGetInt("ADVC"));
			headers.Close();
		}

		[Fact]
		public void WrittenRecordReadsBack()
		{
			ApgFile payments = new ApgFile();
			// The file is opened for input and output so that the new record can be written.
			Assert.Equal(0, payments.Openmake(DATA + "AMFCSPA.DAT", LAYOUTS + @"FF\AMFCSPA.FID", "", 51, AVBFILEMODES.AVBOPEN_INPUT_OUTPUT, 0));
			payments.RClear();
			payments.FidPut("12345!01", "PAC");
			payments.FidPut("250.75", "ESPREG");
			Assert.Equal(0, payments.Write());
			payments.Close();

			// It is reopened for random access, and FirstRecord must land on the record just
			// written.
			payments = Open("AMFCSPA", @"FF\", 51);
			Assert.Equal(0, payments.FirstRecord());
			Assert.Equal("12345!01", payments.FidGet("PAC").Trim());
			Assert.Equal("250.75", payments.FidGet("ESPREG").Trim());
			payments.Close();
		}

		[Fact]
		public void DeletedRecordIsGone()
		{
			ApgFile lines = Open("ASROFWD", @"S\", 52);
			// Positioning on the first record for 100102 and reading forward finds that RO's line;
			// after the delete, the same steps land on RO 100103, so 100102 had no other line.
			lines.Posn("100102", AVBPOSNFLAGS.aAPG_FIRST);
			Assert.Equal(0, lines.Read(AVBREADWRITEFLAGS.aAPG_FIND_NEXT));
			Assert.Equal(0, lines.Delete());

			lines.Posn("100102", AVBPOSNFLAGS.aAPG_FIRST);
			Assert.Equal(0, lines.Read(AVBREADWRITEFLAGS.aAPG_FIND_NEXT));
			Assert.Equal("100103", lines.FidGet("RO").Trim());
			lines.Close();
		}

		[Fact]
		public void MissingFileFailsWithAMessage()
		{
			ApgFile missing = new ApgFile();
			// The two lock modes are combined by adding them; the call must fail for the missing
			// data file and set ERRORMESSAGE.
			Assert.NotEqual(0, missing.Open(DATA + "NOSUCH.DAT", LAYOUTS + @"S\ASROM.FID", "", 53,
				AVBFILEMODES.aAPGLOCKNONE + AVBFILEMODES.aAPGLOCKREAD, AVBFILEFLAGS.aAPG_PVT));
			Assert.NotEqual(string.Empty, missing.ERRORMESSAGE);
			Assert.False(missing.ISOPEN);
		}

		private static ApgFile Open(string name, string layoutFolder, int fileNum)
		{
			ApgFile file = new ApgFile();
			Assert.Equal(0, file.Open(DATA + name + ".DAT", LAYOUTS + layoutFolder + name + ".FID", "", fileNum, AVBFILEMODES.AVBRANDOM, 0));
			return file;
		}
	}
}

/*
 * Builds a backup archive from two package files and an absent path, then reopens it as a DBPF
 * package. Stored finds an entry by type and instance (group 0) and returns its unparsed bytes.
 * The test compares those bytes with the source files and parses the string tables that hold the
 * archive title, the creator and each file's source path. A second backup onto a taken name checks
 * where the archive is written.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;
using RalroNo.Support;
using RalroNo.Types.TS2;
using Xunit;

namespace RalroNo.Tests
{
	public class BackupTests
	{
		static byte[] Stored(DatFile dat, uint tid, uint iid)
		{
			DatIndexEntry entry = dat.FindFirst(DatFindFileCriteria.ByTGI(tid, 0, iid));
			Assert.True(entry != DatIndexEntry.Empty);
			DatSubFile sub = entry.GetSubFile();
			sub.LoadUnknown();
			return ((Unknown)sub.FileObject).RawData;
		}

		[Fact]
		public void CreateBackupStoresEachFileAndTheMetadata()
		{
			string dir = Build.TempDir();
			byte[] first = Encoding.ASCII.GetBytes(new StringBuilder().Insert(0, "first package bytes ", 30).ToString());
			byte[] second = new byte[] { 1, 2, 3, 4, 5 };
			File.WriteAllBytes(dir + "a.package", first);
			File.WriteAllBytes(dir + "b.package", second);

			RalroNoBackup backup = new RalroNoBackup();
			backup.Metadata.Creator = "RalroNo.Tests";
			backup.Metadata.CreateDate = new DateTime(2026, 1, 2, 3, 4, 5);
			backup.CreateBackup(dir + "save1.dgbak", new StringCollection { dir + "a.package", dir + "b.package", dir + "missing.package" });
			Assert.Equal(2, backup.ErroredFiles.Count);
			Assert.Equal(dir + "missing.package", backup.ErroredFiles[0]);

			DatFile dat = new DatFile();
			dat.Load(dir + "save1.dgbak");
			// Files are stored at instance 1, 2, ... in list order. The string table at the same
			// instance holds that file's path, as instance 2 shows for b.package.
			Assert.Equal(first, Stored(dat, 0x6A5B7BF5, 1));
			Assert.Equal(second, Stored(dat, 0x6A5B7BF5, 2));

			STRT meta = new STRT();
			meta.Load(Stored(dat, 0x53545223, 0));
			Assert.Equal("RalroNo Backup Archive", meta.Languages[1].Items[0].Text);
			Assert.Equal("RalroNo.Tests", meta.Languages[1].Items[1].Text);

			STRT stub = new STRT();
			stub.Load(Stored(dat, 0x53545223, 2));
			Assert.Equal(dir + "b.package", stub.Languages[0].Items[0].Text);
			dat.Close();

			// A taken name without a counter digit gets the next number inserted before its extension.
			File.WriteAllBytes(dir + "save.dgbak", second);
			// The 30-second wait turns a backup that never settles on a free name into a failure
			// rather than a hung run.
			Assert.True(System.Threading.Tasks.Task.Run(() => backup.CreateBackup(dir + "save.dgbak", new StringCollection { dir + "b.package" })).Wait(30000));
			Assert.True(File.Exists(dir + "save2.dgbak"));
		}
	}
}

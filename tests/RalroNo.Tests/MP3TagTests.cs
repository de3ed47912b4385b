/*
 * Writes MP3 files that end in an ID3v1 tag, the 128 bytes that begin with "TAG". The tests read
 * and rewrite the tag through cMP3Tag and check both the fields read back and the raw file bytes.
 * Tag puts each field at its fixed ID3v1 offset (title 3, artist 33, album 63, year 93, comment
 * 97) and leaves every unused byte zero.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Melretra.Plugins;
using Xunit;

namespace RalroNo.Tests
{
	public class MP3TagTests
	{
		/// <summary>
		/// Fields come back padded to their full width, so trailing NULs and spaces are dropped
		/// before comparing.
		/// </summary>
		static string Field(string s) { return s.TrimEnd('\0', ' '); }

		static byte[] Tag(string title, string artist, string album, string year, string comment)
		{
			byte[] tag = new byte[128];
			Encoding.ASCII.GetBytes("TAG").CopyTo(tag, 0);
			Encoding.ASCII.GetBytes(title).CopyTo(tag, 3);
			Encoding.ASCII.GetBytes(artist).CopyTo(tag, 33);
			Encoding.ASCII.GetBytes(album).CopyTo(tag, 63);
			Encoding.ASCII.GetBytes(year).CopyTo(tag, 93);
			Encoding.ASCII.GetBytes(comment).CopyTo(tag, 97);
			return tag;
		}

		[Fact]
		public void ID3v1TagIsReadChangedAndReadAgain()
		{
			string path = Build.TempDir() + "song.mp3";
			using (FileStream fs = File.Create(path))
			{
				fs.Write(new byte[300], 0, 300);
				byte[] tag = Tag("Old Song", "Old Band", "Old Album", "1999", "old note");
				fs.Write(tag, 0, tag.Length);
			}
			cMP3Tag mp3 = new cMP3Tag();
			mp3.GetTagInfo(path);
			Assert.Equal(new[] { "Old Song", "Old Band", "Old Album", "1999", "old note" },
				new[] { Field(mp3.SongTitle), Field(mp3.Artist), Field(mp3.Album), Field(mp3.Year), Field(mp3.Comment) });

			// SetTagInfo takes the artist before the title, the reverse of the Tag helper's order,
			// so the expected values below are listed in a different order from the arguments.
			mp3.SetTagInfo(path, "New Band", "New Song", "New Album", "2007", "new note");
			cMP3Tag again = new cMP3Tag();
			again.GetTagInfo(path);
			Assert.Equal(new[] { "New Song", "New Band", "New Album", "2007", "new note" },
				new[] { Field(again.SongTitle), Field(again.Artist), Field(again.Album), Field(again.Year), Field(again.Comment) });
			// 300 audio bytes plus one 128-byte tag: the old tag was overwritten in place rather
			// than a second one being appended.
			Assert.Equal(428, new FileInfo(path).Length);
			// A year too long for its field is refused, not taken as saved.
			Assert.Throws<ArgumentException>(() => mp3.SetTagInfo(path, "Band", "Song", "Album", "20071", "note"));
		}

		[Fact]
		public void FileWithoutTagGetsATagWithTheGivenFieldsAppended()
		{
			string path = Build.TempDir() + "bare.mp3";
			byte[] audio = new byte[300];
			// Every byte is odd and so non-zero, so a tag or zero padding written over the audio
			// would show in the comparison below.
			for (int i = 0; i < audio.Length; i++)
				audio[i] = (byte)(i | 1);
			File.WriteAllBytes(path, audio);

			// SetTagInfo tells of the missing tag in a message box: press its OK button.
			Timer t = new Timer();
			t.Interval = 200;
			t.Tick += delegate
			{
				// The first button found on any open form is pressed, and the timer stops at once
				// so that no later form gets touched.
				foreach (Form f in Application.OpenForms)
					foreach (Control c in f.Controls)
						if (c is Button) { t.Stop(); ((Button)c).PerformClick(); return; }
			};
			t.Start();
			new cMP3Tag().SetTagInfo(path, "Band", "Song", "Album", "2001", "note");
			t.Dispose();

			byte[] data = File.ReadAllBytes(path);
			Assert.Equal(428, data.Length);
			Assert.Equal(audio, new ArraySegment<byte>(data, 0, 300));
			Assert.Equal("TAG", Encoding.ASCII.GetString(data, 300, 3));
			cMP3Tag again = new cMP3Tag();
			again.GetTagInfo(path);
			Assert.Equal(new[] { "Song", "Band", "Album", "2001", "note" },
				new[] { Field(again.SongTitle), Field(again.Artist), Field(again.Album), Field(again.Year), Field(again.Comment) });
		}
	}
}

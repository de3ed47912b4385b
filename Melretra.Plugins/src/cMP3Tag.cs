using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Globalization;
using Microsoft.Win32;

namespace Melretra.Plugins
{
  /// <summary>
  /// Maps the 128-byte block at the end of an MP3 file: "TAG", then title, artist, album, year and
  /// comment. Fields keep their old values when a read finds no tag.
  /// </summary>
  public class cMP3Tag
	{
		bool FileExists;		//stores info about whether the file exists of not
		public string Artist;	//stores artist name
		public string SongTitle;//stores song title
		public string Album;	//stores album name
		public string Comment;	//stores any comments
		public string Year;		//stores year song was made
		public string Genre;	//stores genre song was made
		public string Header = "...";	//stores any ID3 tag

		public cMP3Tag()
		{
		}   

        //////////////////////////////////////////////////////////////////////
        // GET COMMENT FUNCTION
        //////////////////////////////////////////////////////////////////////

		public void GetTagInfo(String path)
		{
			try
			{
				//check to see if the file specified exists
				FileExists = File.Exists(path);
				if(FileExists)
				{
					FileInfo _fileinfo = new FileInfo(path);
					// FileShare.None keeps other processes from opening the file until Close.
					FileStream _fs = _fileinfo.Open(FileMode.Open,FileAccess.Read,FileShare.None);
					ASCIIEncoding ascii = new ASCIIEncoding();

					// A file shorter than 128 bytes makes the Seek below throw. The catch swallows
					// it, so the fields stay as they were.
					byte[] btArray = new byte[128]; //initilise as an array of 128 bytes

					//Grab the last 128 bytes from the file, ID3 tag appends these on the end
					_fs.Seek(-128,SeekOrigin.End);
					_fs.Read(btArray,0,128);
					//change the byte into it's ASCII character equivalent
					string strRead = ascii.GetString(btArray);
					
					//Get the header info, first 3 bytes
					string strHeader = strRead.Substring(0,3);
					
					//if the file contains ID3 tag, read the information out from the rest
					//of the data
					if(strHeader == "TAG")
					{
						// Offsets inside the block: title 3-32, artist 33-62, album 63-92, year
						// 93-96, comment 97-126. The final byte, 127, is never read. Values keep
						// their zero padding.
						SongTitle = strRead.Substring(3,30);
						Artist = strRead.Substring(33,30);
						Album = strRead.Substring(63,30);
						Year = strRead.Substring(93,4);
						Comment = strRead.Substring(97,30);
					}

					_fs.Close ();
				}
			}
			catch(Exception ex)
			{
			}
		}

        //////////////////////////////////////////////////////////////////////
        // SET COMMENT FUNCTION
        //////////////////////////////////////////////////////////////////////

		public void SetTagInfo(String path, string Artist, string SongTitle, string Album, string Year, string Comment)
		{
			try
			{
				FileExists = File.Exists(path);
				if(FileExists)
				{
					FileInfo _fileinfo = new FileInfo(path);

					ASCIIEncoding ascii = new ASCIIEncoding();
					byte[] header = new byte[3];
					byte[] newSongTitle = new byte[30];
					byte[] newArtist = new byte[30];
					byte[] newAlbum = new byte[30];
					byte[] newYear = new byte[4];
					byte[] newComment= new byte[30];
					//convert the info we want to set into ASCII equivalent bytes

					//Grab the last 128 bytes from the file, ID3 tag appends these on the end
	
					ascii.GetBytes(SongTitle,0,SongTitle.Length,newSongTitle,0);
					// All fields are encoded before anything is written. A value longer than its
					// field (over 30 bytes, or over 4 for the year), or a null, throws here, and
					// the file is left untouched.
					ascii.GetBytes(Artist,0,Artist.Length,newArtist,0);
					ascii.GetBytes(Album,0,Album.Length,newAlbum,0);
					ascii.GetBytes(Year,0,Year.Length,newYear,0);
					ascii.GetBytes(Comment,0,Comment.Length,newComment,0);
					FileStream _fs = _fileinfo.Open(FileMode.Open,FileAccess.ReadWrite,FileShare.None);
					//Find ID3 tag and move seek pos to that offset
					_fs.Seek(-128,SeekOrigin.End);
					//Open file memory pointer and read (-128 bytes from the end of file)
					_fs.Read(header,0,3);
					//bytes into string data format
					Header = ascii.GetString(header);

					//Compare header we've read with "TAG" 
					int retval = string.Compare(Header, 0, "TAG", 0, 3, true, CultureInfo.InvariantCulture);
					// This check ignores case, so "tag" also counts as a tag. GetTagInfo only
					// accepts an exact "TAG".
					if(retval != 0) //if ID3 tag does not EXIST
					{
						if(System.Windows.Forms.MessageBox.Show(Form.ActiveForm, "There is no MP3 Information for this file.", "SiMP3 Player 2", MessageBoxButtons.OK, MessageBoxIcon.Exclamation) == DialogResult.OK)
						{  
							_fs.Close (); 
							// The stream is closed first because AddTagBytes opens the file again
							// with FileShare.None.
							AddTagBytes(path);
							SetTagInfo(path, Artist, SongTitle, Album, Year, Comment);
						}
						else
						{
							_fs.Close (); 
							return;
						}
					}
					else //if ID3 TAG does exist
					{
						//Move the seek pos to the correct location and write new data
						//at this pos
						_fs.Seek(-125,SeekOrigin.End);
						// Each seek is 128 minus the field offset. For example, -35 = 128 - 93 for
						// the year. Byte 127 is left as it was.
						_fs.Write(newSongTitle,0,30);
						_fs.Seek(-95,SeekOrigin.End);
						_fs.Write(newArtist,0,30);
						_fs.Seek(-65,SeekOrigin.End);
						_fs.Write(newAlbum,0,30);
						_fs.Seek(-35,SeekOrigin.End);
						_fs.Write(newYear,0,4);
						_fs.Seek(-31,SeekOrigin.End);
						_fs.Write(newComment,0,30);

						_fs.Close ();
					}
				}
			}
			catch(Exception ex)
			{
				// A value too long for its field, a null or a write error reaches the caller,
				// which would otherwise take the tag as saved.
				throw;
			}
		}
		private void AddTagBytes(string path)
		{
			string szTag = "TAG";
			string newTag = "";
			byte[] tag = new byte[3];
			// 125 zero bytes blank every field after "TAG", byte 127 included.
			byte[] newId3 = new byte[125];

			FileInfo _fileinfo = new FileInfo(path);
			//Open file for write
			FileStream _fs = _fileinfo.Open(FileMode.Open,FileAccess.Write,FileShare.None);
			ASCIIEncoding ascii = new ASCIIEncoding();
			//We need to convert the text into ASCII bytes to store in file correctly
			ascii.GetBytes (szTag, 0, szTag.Length, tag, 0);
			ascii.GetBytes(newTag, 0, newTag.Length, newId3, 0);

			//Move the seek position to the correct location and write the new info with
			//Write method
			_fs.SetLength(_fs.Length + 128);
			_fs.Seek (-128, SeekOrigin.End);
			_fs.Write (tag, 0, 3);
			_fs.Seek (-125, SeekOrigin.End);
			_fs.Write (newId3, 0, 125);

			_fs.Close();
		}
	}
}

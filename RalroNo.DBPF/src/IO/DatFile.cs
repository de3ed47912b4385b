using System;
using System.Collections;
using System.IO;

namespace RalroNo.DBPF.IO
{
	/// <summary>
	/// A DBPF package: its header, index, compressed-file directory and sub-files.
	/// </summary>
	public class DatFile
	{
		public event DatFileEventHandler Loading;
		public event DatFileEventHandler Loaded;
		public event DatFileEventHandler Saving;
		public event DatFileEventHandler Saved;
		public event DatFileEventHandler Closing;
		public event DatFileEventHandler Closed;
		public event DatFileEventHandler Connected;
		public event DatFileEventHandler Disconnecting;
		public event DatFileEventHandler Disconnected;
		public event DatFileEventHandler HeaderLoadingStarted;
		public event DatFileEventHandler HeaderLoadingEnded;
		public event DatFileEventHandler IndexLoadingStarted;
		public event DatFileEventHandler IndexLoadingEnded;
		public event DatFileEventHandler DirectoryLoadingStarted;
		public event DatFileEventHandler DirectoryLoadingEnded;
		public event DatFileEventHandler IndexProcessingEnded;
		public event DatFileProgressEventHandler ProgressChanged;

		/// <summary>
		/// Type and group of the compressed-file directory entry; 0x286B1F03 is its instance.
		/// </summary>
		const uint DirectoryID = 0xE86B1EEF;
		const uint DirectoryInstance = 0x286B1F03;
		const int HeaderSize = 96;

		string m_path;
		string m_gameName;
		Guid m_identifier;
		bool m_loaded;
		DatFileStates m_state;
		Stream m_stream;
		byte[] m_data;			// the package bytes when it was loaded from memory
		DatHeader m_header;
		DatIndex m_index;
		DatDirectory m_directory;
		DatSubFileCollection m_files;
		int m_dirPos;

		public DatFile()
		{
			m_path = string.Empty;
			m_gameName = string.Empty;
			m_identifier = Guid.NewGuid();
			m_loaded = false;
			m_state = DatFileStates.Closed;
			Reset(new DatHeader());
		}

		/// <summary>
		/// The file the package was loaded from or saved to; it stays set after Close so the file
		/// can be opened again.
		/// </summary>
		public string Path { get { return m_path; } }

		/// <summary>
		/// "TS2" or "SC4": the key the type factory finds the package's resource types by.
		/// </summary>
		public string GameName { get { return m_gameName; } set { m_gameName = (value == null) ? string.Empty : value; } }
		public Guid Identifier { get { return m_identifier; } }

		/// <summary>
		/// The group that stands for 0xFFFFFFFF in this package: the CRC24 of the lowercase file
		/// name without extension, with the top byte 0x7F (as semi-global groups are made).
		/// </summary>
		public uint LocalGroupID
		{
			get
			{
				string name = System.IO.Path.GetFileNameWithoutExtension(m_path.Replace('\\', '/')).Trim().ToLower();
				return CRCHash.GenerateCRC24_TS2(System.Text.Encoding.ASCII.GetBytes(name)) | 0x7F000000;
			}
		}

		public bool IsLoaded { get { return m_loaded; } }
		public DatFileStates State { get { return m_state; } }
		/// <summary>
		/// The open package stream; null while disconnected.
		/// </summary>
		public Stream FileStream { get { return m_stream; } }
		public DatHeader Header { get { return m_header; } }
		public DatIndex Index { get { return m_index; } }
		public DatDirectory Directory { get { return m_directory; } }
		public DatSubFileCollection Files { get { return m_files; } }

		#region Loading
		/// <summary>
		/// Reads the package synchronously; IsLoaded and State are set when it returns. A file that
		/// is not a DBPF package, or is cut short, raises DBPFException.
		/// </summary>
		public void Load(string path)
		{
			Disconnect();
			m_path = path;
			m_data = null;
			Load();
		}

		public void Load(byte[] data)
		{
			Disconnect();
			m_path = string.Empty;
			m_data = data;
			Load();
		}

		void Load()
		{
			m_loaded = false;
			m_state = DatFileStates.Loading;
			OnEvent(Loading);
			try
			{
				Connect();
				ReadContents(null);
			}
			catch (Exception ex)
			{
				m_state = DatFileStates.Errored;
				CloseStream();
				if (ex is DBPFException || ex is IOException || ex is UnauthorizedAccessException)
					throw;
				throw new DBPFException("The package could not be read: " + ex.Message);
			}
			m_loaded = true;
			m_state = DatFileStates.Open;
			OnEvent(Loaded);
		}

		/// <summary>
		/// Reads header, index and directory from the connected stream and builds the entries and
		/// sub-files. After a save, kept holds the sub-files in the order they were written, so
		/// the objects callers hold stay the package's own; only a load (kept null) sends progress.
		/// </summary>
		void ReadContents(ArrayList kept)
		{
			Stream stream = m_stream;
			OnEvent(HeaderLoadingStarted);
			if (stream.Length < HeaderSize)
				throw new DBPFException("The file is too short to hold a DBPF header. Unable to load.");
			stream.Position = 0;
			DatHeader header = new DatHeader();
			header.Load(stream);
			OnEvent(HeaderLoadingEnded);

			OnEvent(IndexLoadingStarted);
			int minor = IndexMinor(header);
			if ((long)header.IndexLocation + (long)header.IndexEntries * (minor == 0 ? 20 : 24) > stream.Length)
				throw new DBPFException("The index lies past the end of the file; the package is truncated.");
			Reset(header);
			m_index = new DatIndex((int)header.IndexEntries, DatIndexOptionalFields.IncludeTGI, minor);
			m_index.DirectoryIndexLoaded += new DirectoryIndexLoadedEventHandler(Index_DirectoryIndexLoaded);
			stream.Position = header.IndexLocation;
			m_index.Load(stream);
			m_index.DirectoryIndexLoaded -= new DirectoryIndexLoadedEventHandler(Index_DirectoryIndexLoaded);
			OnEvent(IndexLoadingEnded);

			OnEvent(DirectoryLoadingStarted);
			if (m_dirPos >= 0)
			{
				DatIndexEntry dir = m_index[m_dirPos];
				if ((long)dir.Location + dir.Size > stream.Length)
					throw new DBPFException("The directory lies past the end of the file; the package is truncated.");
				stream.Position = dir.Location;
				m_directory.Load(stream, (int)(dir.Size / (minor == 0 ? 16 : 20)));
			}
			OnEvent(DirectoryLoadingEnded);

			bool typed = DatFileTypeClassFactory.Instance.IsInitialized;
			for (int i = 0; i < m_index.Count; i++)
			{
				DatIndexEntry entry = m_index[i];
				if ((long)entry.Location + entry.Size > stream.Length)
					throw new DBPFException("A resource lies past the end of the file; the package is truncated.");
				entry.ParentDatFile = this;
				entry.SubFileID = i;
				entry.TGI.ParentDat = this;
				if (i != m_dirPos && m_directory.Count > 0)
				{
					DatDirectoryEntry d = m_directory.Find(entry.TGI);
					if (d != DatDirectoryEntry.Empty)
					{
						entry.Compressed = true;
						entry.RealSize = d.RealSize;
					}
				}
				DatFileType dft = typed ? DatFileTypeClassFactory.Instance.FindKnownType(m_gameName, entry.TGI, stream, entry.Location) : null;
				if (dft != null)
				{
					entry.TypeName = dft.TypeName;
					entry.GroupName = dft.GroupName;
				}
				m_index[i] = entry;

				DatSubFile sub = (kept != null && i < kept.Count) ? (DatSubFile)kept[i] : new DatSubFile();
				sub.ParentDatFile = this;
				sub.IndexID = i;
				sub.Size = entry.Size;
				sub.RealSize = entry.RealSize;
				sub.FileTypeDesc = dft;
				sub.New = false;
				sub.Changed = false;
				m_files.Add(sub);
				if (kept == null)
					OnProgress(i + 1, m_index.Count);
			}
			OnEvent(IndexProcessingEnded);
		}

		void Index_DirectoryIndexLoaded(object sender, DirectoryIndexLoadedEventArgs e)
		{
			m_dirPos = e.DirectoryPosition;
		}

		/// <summary>
		/// Index entries carry resource IDs (7.1, 24 bytes) in a version 1.1 package with the long
		/// index subtype; otherwise they are 7.0 entries of 20 bytes.
		/// </summary>
		static int IndexMinor(DatHeader header)
		{
			return (header.Version > 1.05f && header.IndexSubType == (uint)DatIndexSubType.LONG) ? 1 : 0;
		}

		void Reset(DatHeader header)
		{
			int minor = IndexMinor(header);
			m_header = header;
			m_index = new DatIndex(0, DatIndexOptionalFields.IncludeTGI, minor);
			m_directory = new DatDirectory();
			m_directory.VerMinor = minor;
			m_files = new DatSubFileCollection();
			m_dirPos = -1;
		}
		#endregion

		#region Create / Save / Close
		public void Create(string path)
		{
			Create(path, new DatHeader());
		}

		/// <summary>
		/// A new empty package written at path: TS2 uses 1, 1, 2 (index 7.1), SC4 1, 0, 0 (7.0).
		/// </summary>
		public void Create(string path, int verMajor, int verMinor, uint indexSubType)
		{
			DatHeader header = new DatHeader();
			header.Version = verMajor + verMinor / 10f;
			header.IndexType = DatIndexOptionalFields.IncludeTGI;
			header.IndexSubType = indexSubType;
			Create(path, header);
		}

		void Create(string path, DatHeader header)
		{
			Disconnect();
			m_data = null;
			Reset(header);
			Write(path);
			m_loaded = true;
			m_state = DatFileStates.Open;
		}

		public void Save()
		{
			Save(m_path, true);
		}

		/// <summary>
		/// Saves the package to path (Save As when it is another file); the package then lives
		/// there. Without overwrite an existing other file is left alone.
		/// </summary>
		public void Save(string path, bool overwrite)
		{
			if (path == null || path == string.Empty)
				throw new DBPFException("The package has no file to save to.");
			if (!overwrite && path != m_path && File.Exists(path))
				throw new IOException("The file " + path + " already exists.");
			m_state = DatFileStates.Saving;
			OnEvent(Saving);
			try
			{
				Write(path);
			}
			catch
			{
				m_state = DatFileStates.Errored;
				throw;
			}
			m_state = DatFileStates.Open;
			OnEvent(Saved);
		}

		/// <summary>
		/// Writes every entry not deleted (new, changed or dirty objects through their own Save, the rest
		/// as raw bytes from the old file), then the directory of compressed entries, the index
		/// and the header, to a temporary file that then replaces path; the package is read back
		/// from it.
		/// </summary>
		void Write(string path)
		{
			int minor = IndexMinor(m_header);
			DatIndex index = new DatIndex(0, DatIndexOptionalFields.IncludeTGI, minor);
			DatDirectory dir = new DatDirectory();
			dir.VerMinor = minor;
			ArrayList kept = new ArrayList();
			string temp = path + ".tmp";

			using (FileStream output = new FileStream(temp, FileMode.Create, FileAccess.Write, FileShare.None))
			{
				output.Write(new byte[HeaderSize], 0, HeaderSize);
				for (int i = 0; i < m_index.Count; i++)
				{
					DatIndexEntry entry = m_index[i];
					if (entry.Deleted || (entry.TGI.TypeID == DirectoryID && entry.TGI.GroupID == DirectoryID))
						continue;
					DatSubFile sub = m_files[entry.SubFileID];
					uint location = (uint)output.Position;
					IFileStats stats = sub.FileObject as IFileStats;
					if (sub.FileObject != null && (sub.New || sub.Changed || (stats != null && stats.IsDirty)))
					{
						ISavable obj = (ISavable)sub.FileObject;
						obj.Save(output);
						entry.Size = (uint)(output.Position - location);
						entry.Compressed = stats != null && stats.IsCompressed;
						entry.RealSize = (obj.RealBytes > 0) ? obj.RealBytes : entry.Size;
						if (stats != null)
							stats.IsDirty = false;
					}
					else
					{
						Connect();
						byte[] raw = new byte[entry.Size];
						m_stream.Position = entry.Location;
						if (m_stream.Read(raw, 0, raw.Length) != raw.Length)
							throw new DBPFException("The resource at " + entry.Location + " could not be read from the package.");
						output.Write(raw, 0, raw.Length);
					}
					entry.Location = location;
					index.Add(entry);
					if (entry.Compressed)
						dir.Add(entry.TGI, entry.RealSize);
					kept.Add(sub);
				}

				if (dir.Count > 0)
				{
					uint location = (uint)output.Position;
					dir.Save(output);
					index.Add(TGIEntry.Create(DirectoryID, DirectoryID, DirectoryInstance, 0), location, (uint)(output.Position - location));
				}

				uint indexLocation = (uint)output.Position;
				index.Save(output);
				m_header.IndexType = DatIndexOptionalFields.IncludeTGI;
				m_header.IndexEntries = (uint)index.Count;
				m_header.IndexLocation = indexLocation;
				m_header.IndexSize = (uint)(output.Position - indexLocation);
				output.Position = 0;
				m_header.Save(output);
			}

			CloseStream();
			if (File.Exists(path))
				File.Delete(path);
			File.Move(temp, path);
			m_path = path;
			m_data = null;
			Connect();
			ReadContents(kept);
		}

		/// <summary>
		/// Releases the file and the entries; Path stays so the package can be loaded again.
		/// </summary>
		public void Close()
		{
			OnEvent(Closing);
			CloseStream();
			Reset(m_header);
			m_data = null;
			m_loaded = false;
			m_state = DatFileStates.Closed;
			OnEvent(Closed);
		}
		#endregion

		#region Connection
		/// <summary>
		/// Opens the package file for reading (if it is not open) so sub-files can read from
		/// FileStream.
		/// </summary>
		public void Connect()
		{
			if (m_stream != null)
				return;
			if (m_data != null)
				m_stream = new MemoryStream(m_data, false);
			else
				m_stream = new System.IO.FileStream(m_path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			if (m_loaded)
				m_state = DatFileStates.Open;
			OnEvent(Connected);
		}

		/// <summary>
		/// Closes the package file, releasing the OS handle, until the next Connect.
		/// </summary>
		public void Disconnect()
		{
			if (m_stream == null)
				return;
			OnEvent(Disconnecting);
			CloseStream();
			if (m_loaded)
				m_state = DatFileStates.Disconnected;
			OnEvent(Disconnected);
		}

		void CloseStream()
		{
			if (m_stream != null)
				m_stream.Close();
			m_stream = null;
		}

		/// <summary>
		/// Drops the loaded objects of sub-files that are neither new nor changed, so they are
		/// read again from the package when next used.
		/// </summary>
		public void Invalidate()
		{
			foreach (DatSubFile sub in m_files)
				sub.Unload();
		}
		#endregion

		#region Entries
		/// <summary>
		/// A new entry and sub-file holding obj; it is written at the next Save.
		/// </summary>
		public void Add(Unknown obj, TGIEntry tgi)
		{
			DatIndexEntry entry = DatIndexEntry.Create();
			entry.TGI = tgi;
			entry.TGI.ParentDat = this;
			entry.VerMajor = DatIndexOptionalFields.IncludeTGI;
			entry.VerMinor = m_index.VerMinor;
			entry.ParentDatFile = this;
			entry.SubFileID = m_files.Count;
			entry.Size = entry.RealSize = (uint)obj.RawData.Length;
			entry.Compressed = obj.IsCompressed;

			DatFileType dft = null;
			if (DatFileTypeClassFactory.Instance.IsInitialized)
				dft = DatFileTypeClassFactory.Instance.FindKnownType(m_gameName, tgi, new MemoryStream(obj.RawData, false), 0);
			if (dft != null)
			{
				entry.TypeName = dft.TypeName;
				entry.GroupName = dft.GroupName;
			}

			DatSubFile sub = new DatSubFile();
			sub.ParentDatFile = this;
			sub.FileObject = obj;
			sub.IsLoaded = true;
			sub.New = true;
			sub.Size = sub.RealSize = entry.Size;
			sub.FileTypeDesc = dft;
			sub.IndexID = m_index.Add(entry);
			m_files.Add(sub);
		}

		/// <summary>
		/// Drops the entries of this TGI and their sub-files.
		/// </summary>
		public void Remove(TGIEntry tgi)
		{
			Rebuild(false, tgi);
		}

		public void Mark(int indexID) { SetFlags(indexID, 1, true); }
		public void Unmark(int indexID) { SetFlags(indexID, 1, false); }
		public void Delete(int indexID) { SetFlags(indexID, 2, true); }
		public void Undelete(int indexID) { SetFlags(indexID, 2, false); }

		public void MarkAll()
		{
			for (int i = 0; i < m_index.Count; i++)
				SetFlags(i, 1, true);
		}

		public void UnmarkAll()
		{
			for (int i = 0; i < m_index.Count; i++)
				SetFlags(i, 1, false);
		}

		public void DeleteMarked()
		{
			for (int i = 0; i < m_index.Count; i++)
				if (m_index[i].Marked)
					SetFlags(i, 2, true);
		}

		public void UndeleteAll()
		{
			for (int i = 0; i < m_index.Count; i++)
				SetFlags(i, 2, false);
		}

		/// <summary>
		/// Drops the entries flagged deleted (and their sub-files) from the package in memory.
		/// </summary>
		public void PurgeDeleted()
		{
			Rebuild(true, TGIEntry.Empty);
		}

		/// <summary>
		/// Sets or clears Marked (flag 1) or Deleted (flag 2); entries are structs, so the changed
		/// copy goes back through the index setter.
		/// </summary>
		void SetFlags(int indexID, int flag, bool value)
		{
			DatIndexEntry entry = m_index[indexID];
			if (flag == 1)
				entry.Marked = value;
			else
				entry.Deleted = value;
			m_index[indexID] = entry;
		}

		/// <summary>
		/// Builds the index and sub-files anew without the deleted entries (purge) or the entries
		/// of tgi, renumbering SubFileID and IndexID.
		/// </summary>
		void Rebuild(bool purge, TGIEntry tgi)
		{
			DatIndex index = new DatIndex(0, DatIndexOptionalFields.IncludeTGI, m_index.VerMinor);
			DatSubFileCollection files = new DatSubFileCollection();
			m_dirPos = -1;
			for (int i = 0; i < m_index.Count; i++)
			{
				DatIndexEntry entry = m_index[i];
				if (purge ? entry.Deleted : entry.TGI == tgi)
					continue;
				DatSubFile sub = m_files[entry.SubFileID];
				entry.SubFileID = files.Count;
				sub.IndexID = index.Add(entry);
				files.Add(sub);
				if (entry.TGI.TypeID == DirectoryID && entry.TGI.GroupID == DirectoryID)
					m_dirPos = sub.IndexID;
			}
			m_index = index;
			m_files = files;
		}
		#endregion

		#region Find
		/// <summary>
		/// The entries whose IDs equal the criteria's for each TGIMethod flag set; a clear flag
		/// matches any ID.
		/// </summary>
		public DatIndex Find(DatFindFileCriteria criteria)
		{
			DatIndex found = new DatIndex(0, DatIndexOptionalFields.IncludeTGI, m_index.VerMinor);
			for (int i = 0; i < m_index.Count; i++)
				if (Matches(m_index[i].TGI, criteria))
					found.Add(m_index[i]);
			return found;
		}

		/// <summary>
		/// The first matching entry, or DatIndexEntry.Empty.
		/// </summary>
		public DatIndexEntry FindFirst(DatFindFileCriteria criteria)
		{
			for (int i = 0; i < m_index.Count; i++)
				if (Matches(m_index[i].TGI, criteria))
					return m_index[i];
			return DatIndexEntry.Empty;
		}

		static bool Matches(TGIEntry tgi, DatFindFileCriteria c)
		{
			TGIMethodFlags m = c.TGIMethod;
			return ((m & TGIMethodFlags.TypeID) == 0 || tgi.TypeID == c.TypeID)
				&& ((m & TGIMethodFlags.GroupID) == 0 || tgi.GroupID == c.GroupID)
				&& ((m & TGIMethodFlags.InstanceID) == 0 || tgi.InstanceID == c.InstanceID)
				&& ((m & TGIMethodFlags.ResourceID) == 0 || tgi.ResourceID == c.ResourceID);
		}
		#endregion

		#region Events
		void OnEvent(DatFileEventHandler handler)
		{
			if (handler != null)
				handler(this, new DatFileEventArgs(this, m_state));
		}

		void OnProgress(int progress, int max)
		{
			if (ProgressChanged != null)
				ProgressChanged(this, new DatFileProgressEventArgs(this, m_state, progress, max));
		}
		#endregion
	}
}

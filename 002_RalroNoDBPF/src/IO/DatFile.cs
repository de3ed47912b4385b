using System;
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

		public DatFile() { throw new NotImplementedException(); }

		public string Path { get { throw new NotImplementedException(); } }
		public string GameName { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public Guid Identifier { get { throw new NotImplementedException(); } }
		public uint LocalGroupID { get { throw new NotImplementedException(); } }
		public bool IsLoaded { get { throw new NotImplementedException(); } }
		public DatFileStates State { get { throw new NotImplementedException(); } }
		public Stream FileStream { get { throw new NotImplementedException(); } }
		public DatHeader Header { get { throw new NotImplementedException(); } }
		public DatIndex Index { get { throw new NotImplementedException(); } }
		public DatDirectory Directory { get { throw new NotImplementedException(); } }
		public DatSubFileCollection Files { get { throw new NotImplementedException(); } }

		public void Load(string path) { throw new NotImplementedException(); }
		public void Load(byte[] data) { throw new NotImplementedException(); }
		public void Create(string path) { throw new NotImplementedException(); }
		public void Create(string path, int verMajor, int verMinor, uint indexSubType) { throw new NotImplementedException(); }
		public void Save() { throw new NotImplementedException(); }
		public void Save(string path, bool overwrite) { throw new NotImplementedException(); }
		public void Close() { throw new NotImplementedException(); }
		public void Connect() { throw new NotImplementedException(); }
		public void Disconnect() { throw new NotImplementedException(); }
		public void Invalidate() { throw new NotImplementedException(); }

		public void Add(Unknown obj, TGIEntry tgi) { throw new NotImplementedException(); }
		public void Remove(TGIEntry tgi) { throw new NotImplementedException(); }
		public void Mark(int indexID) { throw new NotImplementedException(); }
		public void Unmark(int indexID) { throw new NotImplementedException(); }
		public void Delete(int indexID) { throw new NotImplementedException(); }
		public void Undelete(int indexID) { throw new NotImplementedException(); }
		public void MarkAll() { throw new NotImplementedException(); }
		public void UnmarkAll() { throw new NotImplementedException(); }
		public void DeleteMarked() { throw new NotImplementedException(); }
		public void UndeleteAll() { throw new NotImplementedException(); }
		public void PurgeDeleted() { throw new NotImplementedException(); }

		public DatIndex Find(DatFindFileCriteria criteria) { throw new NotImplementedException(); }
		public DatIndexEntry FindFirst(DatFindFileCriteria criteria) { throw new NotImplementedException(); }
	}
}

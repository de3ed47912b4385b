/*
 * Holds a resource's raw bytes and the flags that describe them, and reads and writes those bytes
 * through a stream, a byte array or a file. Each Load path decompresses the data when a header
 * marker is present and raises Loaded unless suppressed. Save compresses the data when
 * isCompressed is set, records the uncompressed and written sizes, and raises Saved unless
 * suppressed. The hash code is a cached CRC32 of the bytes combined with the load and dirty flags,
 * and Equals relies on it. After Dispose the data is cleared and the guarded methods throw
 * ObjectDisposedException.
 */
using System;
using System.IO;

namespace RalroNo.DBPF.IO
{
	public class Unknown : ILoadable, ISavable, IFileStats, IRawData, IDisposable, ICloneable
	{
		protected bool isCompressed;
		protected bool isLoaded;
		protected bool isNew;
		protected bool isDirty;
		protected byte[] rawData;
		/// <summary>
		/// Set when RawData is assigned and cleared by each Load and Save.
		/// </summary>
		protected bool newRawData;
		protected bool suppressLoadEvent = false;
		/// <summary>
		/// bytesSaved is the length actually written, after any compression, while realBytes is the
		/// uncompressed length; both are set by the Save methods.
		/// </summary>
		protected uint bytesSaved;
		protected uint realBytes;
		protected bool suppressSaveEvent = false;
		/// <summary>
		/// Cached CRC32 of rawData; 0 means it has not been computed yet.
		/// </summary>
		private int hash = 0;

		private bool disposed = false;

		#region Constructors
		/// <summary>
		/// Protected, so outside code creates instances through CreateInstance.
		/// </summary>
		protected Unknown()
		{
			isCompressed = false;
			isLoaded = false;
			isDirty = false;
			// Starts as an empty array, so Compress, Save and Clone do not meet null before the
			// first load.
			rawData = new byte[0];
			newRawData = false;
		}
		#endregion

		#region IDisposable
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Only an explicit Dispose clears the data and sets the disposed flag.
			if(disposing)
			{
				rawData = null;
				hash = 0;
				disposed = true;
			}
		}
		#endregion

		#region ILoadable Members

		public virtual bool IsCompressed
		{
			get { return isCompressed; }
			set { isCompressed = value; }
		}

		public virtual bool IsLoaded
		{
			get { return isLoaded; }
		}

		public virtual bool IsNew
		{
			get { return isNew; }
			set { isNew = value; }
		}

		public virtual bool IsDirty
		{
			get { return isDirty; }
			set { isDirty = value; }
		}

		public virtual byte[] RawData
		{
			get { return rawData; }
			set { rawData = value; newRawData = true; isDirty = true;}
		}

		public virtual byte[] Compress()
		{
			if(disposed)
				throw new ObjectDisposedException("RalroNo.DBPF.IO.Unknown", "This file type class instance has been disposed.");

			// Payloads of 256 bytes or fewer are returned as an uncompressed copy, and the flag is
			// cleared; for example, 200 bytes come back as 200 bytes, and later saves write them
			// raw.
			if( rawData.Length > 256)
			{
				return Compression.Comp(rawData, true);
			}
			else
			{
				isCompressed = false;
				byte[] returnData = new byte[rawData.Length];
				Array.Copy(rawData, 0, returnData, 0, returnData.Length);
				return returnData;
			}
		}

		public virtual byte[] Decompress()
		{
			if(disposed)
				throw new ObjectDisposedException("RalroNo.DBPF.IO.Unknown", "This file type class instance has been disposed.");

			// A two-byte marker at offsets 4 and 5 marks compressed data, and at least 6 bytes are
			// needed to read it; otherwise the bytes come back unchanged and isCompressed keeps
			// its value.
			if(rawData.Length > 5 && rawData[4] == 0x10 && rawData[5] == 0xFB)
			{
				isCompressed = true;
				return Compression.Decomp(rawData);
			}
			return rawData;
		}

		public virtual void Load(Stream stream, uint size)
		{
			if(disposed)
				throw new ObjectDisposedException("RalroNo.DBPF.IO.Unknown", "This file type class instance has been disposed.");

			rawData = new byte[size];
			// Reads size bytes with one Read call and advances the stream by the amount read.
			stream.Read(rawData, 0, (int) size);
			rawData = Decompress();
			newRawData = false;
			isLoaded = true;
			if(!suppressLoadEvent)
				OnLoaded();
		}

		public virtual void Load(byte[] data)
		{
			if(disposed)
				throw new ObjectDisposedException("RalroNo.DBPF.IO.Unknown", "This file type class instance has been disposed.");

			// A zero-length array is rejected here, while the stream overload accepts a size of 0.
			if( data.Length == 0 )
				throw new ArgumentException("The supplied data is zero length. Can not load a zero-length file. Aborting.", "byte[] data");

			rawData = new byte[data.Length];
			Array.Copy(data, 0, rawData, 0, data.Length);
			rawData = Decompress();
			newRawData = false;
			isLoaded = true;
			if(!suppressLoadEvent)
				OnLoaded();
		}

		public virtual void Load(string filename)
		{
			if(disposed)
				throw new ObjectDisposedException("RalroNo.DBPF.IO.Unknown", "This file type class instance has been disposed.");

			// A null or empty name loads nothing and raises no event.
			if(filename != null && filename != String.Empty)
			{
				if(!File.Exists(filename))
					throw new FileNotFoundException("The file was not found. Unable to load. Aborting.", filename);

				// FileShare.None makes the open fail while another handle holds the file.
				FileStream fs = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.None);
				rawData = new byte[fs.Length];
				fs.Read(rawData, 0, (int) fs.Length);
				fs.Close();
				rawData = Decompress();
				newRawData = false;
				isLoaded = true;
				if(!suppressLoadEvent)
					OnLoaded();
			}
		}

		public event LoadSaveEventHandler Loaded;

		protected void OnLoaded()
		{
			if(Loaded != null)
				Loaded(new LoadSaveEventArgs(this));
		}

		#endregion
		#region ISavable Members
		public virtual uint BytesSaved
		{
			get { return bytesSaved; }
		}

		public virtual uint RealBytes
		{
			get { return realBytes; }
		}

		public virtual void Save(Stream stream)
		{
			if(disposed)
				throw new ObjectDisposedException("RalroNo.DBPF.IO.Unknown", "This file type class instance has been disposed.");

			if( rawData == null )
				throw new NullReferenceException("The raw data is null. Can not save null data. Aborting.");

			if(rawData.Length == 0)
				throw new IndexOutOfRangeException("The raw data is zero length. Can not save zero-length data. Aborting.");

			byte[] saveData = new byte[rawData.Length];
			Array.Copy(rawData, 0, saveData, 0, rawData.Length);
			// Records the length before compression, so RealBytes always describes the
			// uncompressed payload.
			realBytes = Convert.ToUInt32(saveData.Length);
			if(isCompressed)
				saveData = Compress();
			bytesSaved = Convert.ToUInt32(saveData.Length);

			stream.Write(saveData, 0, saveData.Length);
			newRawData = false;
			if(!suppressSaveEvent)
				OnSaved();
		}

		public virtual byte[] Save()
		{
			if(disposed)
				throw new ObjectDisposedException("RalroNo.DBPF.IO.Unknown", "This file type class instance has been disposed.");

			if( rawData == null )
				throw new NullReferenceException("The raw data is null. Can not save null data. Aborting.");

			if(rawData.Length == 0)
				throw new IndexOutOfRangeException("The raw data is zero length. Can not save zero-length data. Aborting.");

			byte[] saveData = new byte[rawData.Length];
			Array.Copy(rawData, 0, saveData, 0, rawData.Length);
			realBytes = Convert.ToUInt32(saveData.Length);
			if(isCompressed)
				saveData = Compress();
			bytesSaved = Convert.ToUInt32(saveData.Length);
			newRawData = false;
			return saveData;
		}

		public virtual void Save(string filename)
		{
			if(disposed)
				throw new ObjectDisposedException("RalroNo.DBPF.IO.Unknown", "This file type class instance has been disposed.");

			// This overload has no null or empty check before copying.
			byte[] saveData = new byte[rawData.Length];
			Array.Copy(rawData, 0, saveData, 0, rawData.Length);
			realBytes = Convert.ToUInt32(saveData.Length);
			if(isCompressed)
				saveData = Compress();
			bytesSaved = Convert.ToUInt32(saveData.Length);

			// CreateNew throws if the file already exists, so this never overwrites a file.
			FileStream fs = File.Open(filename, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None);
			fs.Write(saveData, 0, saveData.Length);
			fs.Close();
			newRawData = false;
			if(!suppressSaveEvent)
				OnSaved();
		}

		public event LoadSaveEventHandler Saved;
		#endregion

		protected void OnSaved()
		{
			if(Saved != null)
				Saved(new LoadSaveEventArgs(this));
		}

		public static Unknown CreateInstance()
		{
			return new Unknown();
		}

		public override int GetHashCode()
		{
			// Recomputes the CRC when none is cached or when the data is dirty; null or empty data
			// leaves the cache unchanged.
			if(hash == 0 || (hash != 0 && isDirty == true))
				if(rawData != null && rawData.Length > 0)
					hash = (int) CRCHash.GenerateCRC32(rawData);
			// A bool hashes to 1 for true and 0 for false, so loaded, clean data gives the CRC XOR
			// 1, and empty data always gives 0.
			return (rawData != null && rawData.Length > 0) ? (hash ^ isLoaded.GetHashCode() ^ isDirty.GetHashCode()) : 0;
		}

		public override bool Equals(object obj)
		{
			// Equality is hash equality only, so any two instances with empty data compare equal.
			if( obj != null && this.GetHashCode() == obj.GetHashCode() )
				return true;
			return false;
		}

		#region ICloneable Members

		public virtual object Clone()
		{
			// Always builds a base Unknown and copies the flags and bytes, but not the sizes, the
			// cached hash or the event handlers.
			Unknown myClone = new Unknown();
			myClone.isCompressed = this.isCompressed;
			myClone.isDirty = this.isDirty;
			myClone.isLoaded = this.isLoaded;
			myClone.isNew = this.isNew;
			myClone.rawData = new byte[this.rawData.Length];
			System.Array.Copy(this.rawData, 0, myClone.rawData, 0, myClone.rawData.Length);
			return myClone;
		}

		#endregion
	}
}

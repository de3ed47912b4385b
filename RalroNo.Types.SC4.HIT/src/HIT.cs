/*
 * Parses an entry whose bytes must start with the ASCII tag "HIT!", and keeps the two 32-bit
 * values after that tag and a run of bytes that ends with a byte equal to 12. Each Load overload
 * lets the base class fill rawData, then calls Decode, then calls OnLoaded. Each Save overload
 * runs Encode before the base writes rawData, unless newRawData is set. Entities is only assigned
 * in the constructor.
 */
using System;
using System.Text;

namespace RalroNo.Types.SC4
{
	public class HIT : RalroNo.DBPF.IO.Unknown, RalroNo.DBPF.IO.ILoadable, RalroNo.DBPF.IO.ISavable, RalroNo.DBPF.IO.IRawData, RalroNo.DBPF.IO.IFileStats, ICloneable, IDisposable
	{
		private uint m_unk;
		private uint m_len;
		private byte[] m_data;
		private HITEntCollection m_ents;

		public HIT()
		{
			m_ents = new HITEntCollection(this);
		}


		public byte[] TrackData
		{
			get { return m_data; }
			set { m_data = value; }
		}


		public HITEntCollection Entities
		{
			get { return m_ents; }
		}


		internal void SetDirty()
		{
			isDirty = true;
		}


		#region ILoadable Members

		/// <summary>
		/// suppressLoadEvent stays set through base.Load and Decode, so OnLoaded runs only after
		/// the fields are parsed. If Decode throws, the exception leaves this method before
		/// OnLoaded is reached.
		/// </summary>
		public override void Load(string filename)
		{
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			suppressLoadEvent = false;
			OnLoaded();
		}


		public override void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load(data);
			Decode();
			suppressLoadEvent = false;
			OnLoaded();
		}


		public override void Load(System.IO.Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load(stream, size);
			Decode();
			suppressLoadEvent = false;
			OnLoaded();
		}

		#endregion

		#region ISavable Members

		/// <summary>
		/// Encode is skipped when newRawData is set, so the base writes rawData as it stands.
		/// </summary>
		public override void Save(string filename)
		{
			if (!newRawData)
				Encode();
			base.Save(filename);
		}


		public override byte[] Save()
		{
			if (!newRawData)
				Encode();
			return base.Save();
		}


		public override void Save(System.IO.Stream stream)
		{
			if (!newRawData)
				Encode();
			base.Save(stream);
		}

		#endregion

		#region IRawData Members

		public new byte[] RawData
		{
			get { return base.RawData; }
			set { base.RawData = value; }
		}


		#endregion

		#region IFileStats Members

		public override bool IsNew
		{
			get { return base.IsNew; }
			set { base.IsNew = value; }
		}


		public override bool IsLoaded
		{
			get { return base.IsLoaded; }
		}


		public override bool IsCompressed
		{
			get { return base.IsCompressed; }
			set { base.IsCompressed = value; }
		}


		public override bool IsDirty
		{
			get { return base.IsDirty; }
		}

		#endregion

		#region ICloneable Members

		public new object Clone()
		{
			return (HIT)base.Clone();
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);			
		}


		protected virtual void Decode()
		{
			System.IO.BinaryReader br = new System.IO.BinaryReader(new System.IO.MemoryStream(rawData));

			string id = ASCIIEncoding.ASCII.GetString(br.ReadBytes(4));

			// Any other tag fails here with DBPFException. So does a buffer shorter than four
			// bytes, because ReadBytes then returns a shorter string.
			if (id == "HIT!")
			{
				m_unk = br.ReadUInt32();
				m_len = br.ReadUInt32();
				// This second four-byte tag is read only to move the reader past it; its value is
				// not compared.
				id = ASCIIEncoding.ASCII.GetString(br.ReadBytes(4));
				int index = 0;
				byte[] data = new byte[rawData.Length];
				byte val = 0;
				// Copies bytes up to and including the first byte equal to 12. For example, after
				// the header the bytes 05 0A 0C give TrackData {05, 0A, 0C} with index 3. If no 12
				// appears, ReadByte ends in EndOfStreamException.
				do
				{
					val = br.ReadByte();
					data[index] = val;
					index++;
				}
				while (val != 12);

				m_data = new byte[index];
				Array.Copy(data, 0, m_data, 0, m_data.Length);
				// Moves past the four bytes that follow the terminating byte.
				br.ReadUInt32();
			}
			else
				throw new RalroNo.DBPF.DBPFException("Invalid file identifier.");
		}


		protected virtual void Encode()
		{
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			System.IO.BinaryWriter bw = new System.IO.BinaryWriter(ms);

			rawData = ms.ToArray();
		}
	}
}

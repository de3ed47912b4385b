/*
 * Decodes and encodes a binary record laid out as a fixed sequence of scalar fields and part
 * collections. Decode reads them and Encode writes them in the same order. Only p1's item count
 * sits in the leading header; the other collections' Load methods take just the reader. The p12
 * collection and p13 value are present only when p9 is empty, so p9 must be loaded before that
 * test. Part1Collection is a growable array whose enumerator refuses to go on once the count
 * changes.
 */
using System;
using System.Text;
using System.IO;
using RalroNo;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	public class FX : Unknown, IDisposable, ICloneable, IFileStats, IRawData, ILoadable, ISavable
	{
		private UInt16 u1;
		private UInt16 u2;
		Part1Collection p1;
		Part2Collection p2;
		Part3Collection p3;
		private UInt32 p4;
		private UInt32 p5;
		Part6Collection p6;
		Part7Collection p7;
		Part8Collection p8;
		Part9Collection p9;
		Part10Collection p10;
		Part11Collection p11;
		Part12Collection p12;
		private UInt32 p13;
		private UInt16 u3;
		Part14Collection p14;
		FXDirectory dir;

		public FX()
		{
			p1 = new Part1Collection();
			p2 = new Part2Collection();
			p3 = new Part3Collection();
			p6 = new Part6Collection();
			p7 = new Part7Collection();
			p8 = new Part8Collection();
			p9 = new Part9Collection();
			p10 = new Part10Collection();
			p11 = new Part11Collection();
			p12 = new Part12Collection();
			p14 = new Part14Collection();
			dir = new FXDirectory();
			// Decode overwrites u3. This default is what a new FX encodes until U3 is set.
			u3 = 2;
		}

		public ushort U1 { get { return u1; } set { u1 = value; } }
		public ushort U2 { get { return u2; } set { u2 = value; } }
		public Part1Collection P1 { get { return p1; } set { p1 = value; } }
		public Part2Collection P2 { get { return p2; } set { p2 = value; } }
		public Part3Collection P3 { get { return p3; } set { p3 = value; } }
		public uint P4 { get { return p4; } set { p4 = value; } }
		public uint P5 { get { return p5; } set { p5 = value; } }
		public Part6Collection P6 { get { return p6; } set { p6 = value; } }
		public Part7Collection P7 { get { return p7; } set { p7 = value; } }
		public Part8Collection P8 { get { return p8; } set { p8 = value; } }
		public Part9Collection P9 { get { return p9; } set { p9 = value; } }
		public Part10Collection P10 { get { return p10; } set { p10 = value; } }
		public Part11Collection P11 { get { return p11; } set { p11 = value; } }
		public Part12Collection P12 { get { return p12; } set { p12 = value; } }
		public uint P13 { get { return p13; } set { p13 = value; } }
		public ushort U3 { get { return u3; } set { u3 = value; } }
		public Part14Collection P14 { get { return p14; } set { p14 = value; } }
		public FXDirectory Dir { get { return dir; } set { dir = value; } }

 
		#region IDisposable Members
		
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
			}
			
			base.Dispose(disposing);
		}
		
		#endregion

		#region ICloneable
		
		public object Clone()
		{
			// Only references are copied, so the clone shares every part collection and dir with
			// this instance, and an edit through either shows in both.
			FX that = (FX)base.Clone();
			that.u1 = u1;
			that.u2 = u2;
			that.p1 = p1;
			that.p2 = p2;
			that.p3 = p3;
			that.p4 = p4;
			that.p5 = p5;
			that.p6 = p6;
			that.p7 = p7;
			that.p8 = p8;
			that.p9 = p9;
			that.p10 = p10;
			that.p11 = p11;
			that.p12 = p12;
			that.p13 = p13;
			that.u3 = u3;
			that.p14 = p14;
			that.dir = dir;
			return that;
		}
		
		#endregion
		
		#region IFileStats
		
		public bool IsDirty { get { return isDirty; } set { base.IsDirty = value; } }
		public bool IsLoaded { get { return isLoaded; } }
		public bool IsNew { get { return isNew; } set { isNew = value; } }
		public bool IsCompressed { get { return isCompressed; } set { isCompressed = value; } }

		#endregion
		
		#region IRawData

		public override byte[] RawData
		{
			get
			{
				return rawData;
			}
			set
			{
				// newRawData makes the Save methods skip Encode and write these bytes as given.
				rawData = value;
				newRawData = true;
				isDirty = true;
			}
		}
		
		#endregion
		
		#region ILoadable
		
		public override void Load(string filename)
		{
			suppressLoadEvent = true;
			base.Load(filename);
			// Decode reads the rawData that base.Load filled, and OnLoaded follows so its handlers
			// see the decoded fields.
			Decode(rawData);
			OnLoaded();
		}

		public override void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load(data);
			Decode(rawData);
			OnLoaded();
		}

		public override void Load(Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load(stream, size);
			Decode(rawData);
			OnLoaded();
		}
		
		#endregion
		
		#region ISavable

		public override void Save(string filename)
		{
			// Encode's result replaces rawData before base writes it, unless raw bytes were set
			// through RawData.
			if (!newRawData)
				rawData = Encode();
			base.Save(filename);
		}
		
		public override byte[] Save()
		{
			if (!newRawData)
				rawData = Encode();
			byte[] data = base.Save();
			OnSaved();
			return data;
		}
		
		public override void Save(Stream stream)
		{
			if (!newRawData)
				rawData = Encode();
			base.Save(stream);
		}
		
		#endregion
		
		/// <summary>
		/// Layout: a uint16 u1, an int16 count for p1 and a uint16 u2. Then come the collections
		/// and two uint32s in field order, the optional p12 block, a uint16 u3, p14 and dir. Last
		/// are 10 trailing bytes that are read and dropped.
		/// </summary>
		internal void Decode(byte[] data)
		{
			BinaryReader br = new BinaryReader(new MemoryStream(data));

			u1 = br.ReadUInt16();
			// Read as signed 16-bit, so a stored 0xFFFF becomes -1 and the p1 loop reads nothing.
			int sizeP1 = br.ReadInt16();
			u2 = br.ReadUInt16();
			p1.Load(br, sizeP1);
			p2.Load(br);
			p3.Load(br);
			p4 = br.ReadUInt32();
			p5 = br.ReadUInt32();
			p6.Load(br);
			p7.Load(br);
			p8.Load(br);
			p9.Load(br);
			p10.Load(br);
			p11.Load(br);
			// p9 was loaded just above, so its count decides whether the p12 block follows. Encode
			// tests the same condition at the same point, which keeps the two layouts matched.
			if (p9.Count == 0) {
				p12.Load(br);
				p13 = br.ReadUInt32();
			}

			u3 = br.ReadUInt16();
			p14.Load(br);
			dir.Load(br);
			// The three trailing fields total 4 + 4 + 2 = 10 bytes. Their values are discarded,
			// and Encode writes zeros in their place.
			br.ReadUInt32();
			br.ReadUInt32();
			br.ReadUInt16();
		}
		
		private byte[] Encode()
		{
			MemoryStream m = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(m);
			
			bw.Write(u1);
			// The cast to short matches the width Decode reads, and counts above 32767 wrap to
			// negative.
			bw.Write((short)p1.Count);
			bw.Write(u2);
			p1.Save(bw);
			p2.Save(bw);
			p3.Save(bw);
			bw.Write(p4);
			bw.Write(p5);
			p6.Save(bw);
			p7.Save(bw);
			p8.Save(bw);
			p9.Save(bw);
			p10.Save(bw);
			p11.Save(bw);
			if (p9.Count == 0)
			{
				p12.Save(bw);
				bw.Write(p13);
			}
			bw.Write(u3);
			p14.Save(bw);
			dir.Save(bw);
			bw.Write((int)0);
			bw.Write((int)0);
			bw.Write((short)0);
			
			// GetBuffer returns the whole internal buffer, so the capacity is first cut to the
			// bytes written. Without this cut, the returned array would carry unused zero bytes
			// past the end.
			m.Capacity = (int)m.Position;
			bw.Close();
			
			return m.GetBuffer();
		}

		/// <summary>
		/// Reads count bytes as ASCII. Near the end of the stream ReadBytes returns fewer bytes,
		/// and the string comes out shorter.
		/// </summary>
		internal static string GetString (BinaryReader br, int count)
		{
			byte[] strBuf = new byte[count];
			strBuf = br.ReadBytes(count);
			Encoding enc = Encoding.ASCII;
			return enc.GetString(strBuf);
		}
		/// <summary>
		/// Writes only the ASCII bytes, with no length prefix or terminator, so the reader must
		/// learn the count from elsewhere.
		/// </summary>
		internal static void PutString (BinaryWriter bw, string st)
		{
			Encoding enc = Encoding.ASCII;
			byte[] dBuf = enc.GetBytes(st);
			bw.Write(dBuf);
		}
	}
	/// <summary>
	/// m_list is the backing array, m_size its length and m_count the number of slots in use. Slots
	/// from m_count up are not items.
	/// </summary>
	public class Part1Collection : System.Collections.IList, ICloneable
	{
		
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;
		
		private Part1[] m_list;
		private int m_count = 0;
		private int m_size = 0;
		
		public Part1Collection()
		{
			m_list = new Part1[10];
			m_size = m_list.Length;
			m_count = 0;
		}
  
		public bool		IsFixedSize { get	{ return false;	} }
		public bool		IsSynchronized { get { return false;	} }
		public int		Count { get { return m_count; } }
		public int		Capacity { get { return m_size; } set {	} }
		public bool		IsReadOnly { get { return false; } }
		public object	SyncRoot { get { return this; } }


		object System.Collections.IList.this[int index]
		{
			get
			{
				if(index < 0 || index >= m_count)
					throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
				return m_list[index];
			}
			set
			{
				if(index < 0 || index >= m_count)
					throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
				m_list[index] = (Part1)value;
			}
		}
  
		public Part1 this[int index]
		{
			get
			{
				// Bounds are checked against m_count, not the array length, so unused slots past
				// the count are out of range.
				if(index < 0 || index >= m_count)
					throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
				return m_list[index];
			}
			set
			{
				if(index < 0 || index >= m_count)
					throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
				m_list[index] = value;
				OnItemChanged();
			}
		}
  
		public System.Collections.IEnumerator GetEnumerator()
		{
			return new RecordEnumerator(this);
		}
  
		int System.Collections.IList.Add(object item)	{ return -1; }
		bool System.Collections.IList.Contains(object item) { return false;	}
		int System.Collections.IList.IndexOf(object item) { return -1; }
		void System.Collections.IList.Remove(object item) {}
		void System.Collections.IList.Insert(int index, object item) {}

		#region Persistence
		/// <summary>
		/// Reads count items in order through Part1.Load, and a zero or negative count reads none.
		/// Each Add raises CountChanged.
		/// </summary>
		internal void Load (System.IO.BinaryReader br, int count)
		{
			for (int i=0; i<count; i++)
			{
				Part1 th = new Part1();
				th.Load(br);
				this.Add(th);
			}
		}
		/// <summary>
		/// Writes the items only, with no count. FX.Encode puts the count in its header ahead of
		/// these items.
		/// </summary>
		internal void Save (System.IO.BinaryWriter bw)
		{
			for (int i=0; i<m_count; i++)
				m_list[i].Save(bw);
		}
		#endregion
		
		public int Add(Part1 item)
		{
			if(m_count == m_size)
				Expand();
			m_list[m_count] = item;
			m_count++;
			
			OnCountChanged();
			
			// Returns the new count, one past the item's index, so the first Add returns 1.
			return m_count;	
		}
		
		public bool Contains(Part1 item)
		{
			for(int i=0; i < m_count; i++)
				if(item.Equals(m_list[i]))
					return true;
			return false;
		}
  
		public int IndexOf(Part1 item)
		{
			// Searches only the used slots and returns -1 when the item is absent. Remove passes
			// that -1 on, and RemoveAt throws ArgumentOutOfRangeException.
			return Array.IndexOf(m_list, item, 0, m_count);	
		}
  
		public void Remove(Part1 item)
		{
			RemoveAt(IndexOf(item));
		}
  
		public void RemoveAt(int index)
		{
			if(index < 0 || index >= m_count)
				throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
			
			// Copies the items before and after index into a new array of the same capacity. With
			// count 3, removing index 1 keeps item 0 and moves item 2 to slot 1. The count then
			// becomes 2 and slot 2 gets Part1.Blank.
			Part1[] temp = new Part1[m_size];
   
			Array.Copy(m_list, 0, temp, 0, index);
			Array.Copy(m_list, index + 1, temp, index, m_count - index - 1);
   
			m_list = temp;
  
			m_count--;
			m_list[m_count] = Part1.Blank;
			
			OnCountChanged();
		}
		
		public void Insert(int index, Part1 item)
		{
			// An index equal to m_count appends. Expand runs first when the array is full, so the
			// new array has room for the shifted tail.
			if(index < 0 || index > m_count)
				throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
			if(m_count == m_size)
				Expand();

			Part1[] temp = new Part1[m_size];
			Array.Copy(m_list, 0, temp, 0, index);
			temp[index] = item;
			Array.Copy(m_list, index, temp, index + 1, m_count - index);
			m_list = temp;
			m_count++;

			OnCountChanged();
		}
  
		public void CopyTo(Array array, int index)
		{
			throw new NotSupportedException("This feature is not supported on Part1Collection instances.");
		}
		
		public void Clear()
		{
			m_list = new Part1[m_size];
			m_count = 0;
		}
		
		public void TrimToSize()
		{
			Collapse();
		}

		private void OnCountChanged() { if (CountChanged != null) CountChanged(this, null); }
		private void OnItemChanged() { if (ItemChanged != null) ItemChanged(this, null); }

		private void Expand()
		{
			// Doubles the capacity. Math.Max gives 1 when a TrimToSize on an empty list has left
			// it at 0.
			m_size = Math.Max(m_size * 2, 1);
			Part1[] temp = new Part1[m_size];
			Array.Copy(m_list, 0, temp, 0, m_count);
			m_list = temp;
		}
		
		private void Collapse()
		{
			// Capacity becomes exactly the count, so the next Add expands.
			m_size = m_count;
			Part1[] temp = new Part1[m_size];
			Array.Copy(m_list, 0, temp, 0, m_count);
			m_list = temp;
		}

		#region ICloneable

		public object Clone()
		{
			Part1Collection that = new Part1Collection();
			that.m_count = this.m_count;
			that.m_size = this.m_size;
			that.m_list = new Part1[that.m_size];
			Array.Copy(this.m_list, 0, that.m_list, 0, this.m_count);
			return that;
		}
		#endregion

		/// <summary>
		/// Snapshots the count at creation. MoveNext and Reset throw once Add, Insert or RemoveAt
		/// has changed it, but setting an item through the indexer keeps the count and goes
		/// unnoticed.
		/// </summary>
		private class RecordEnumerator : System.Collections.IEnumerator
		{
			private Part1Collection currentRecord;
			private int index;
			private int count;
			
			internal RecordEnumerator(Part1Collection currentRecord)
			{
				this.currentRecord = currentRecord;
				this.count = currentRecord.m_count;
				this.index = -1;
			}
   
			public bool MoveNext()
			{
				if(this.count != currentRecord.m_count)
					throw new InvalidOperationException("collection count has changed");
				index++;
				if(index < currentRecord.m_count)
					return true;
				else return false;
			}

			public void Reset()
			{
				if(this.count != currentRecord.m_count)
					throw new InvalidOperationException("collection count has changed");
				index = -1;
			}
   
			public object Current
			{
				get
				{
					// Before the first MoveNext the index is -1 and this throws. After the last
					// item the index equals the count, and the indexer throws
					// ArgumentOutOfRangeException.
					if(index == -1)
						throw new InvalidOperationException("invalid index");
					return currentRecord[index];
				}
			}
		}
	}
}

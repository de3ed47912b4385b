/*
 * Reads and writes one block made of the base WDBBlock data, then eight 32-bit header values, then
 * three count-prefixed lists of fixed-size records. Load and Save walk the same sequence in the
 * same order. Stream offsets line up only while both methods stay in step and each record type's
 * Load and Save keep matching field orders. The A, B and C lists live in typed CollectionBase
 * wrappers that raise CountChanged whenever Add, Insert or Remove changes them. On Save the
 * written counts come from the collections themselves, so callers edit the lists directly and
 * never set a count.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;

namespace RalroNo.Types.TS2.WorldDB
{
	#region WGRAPH
	/// <summary>
	/// Description of WGRAPH.
	/// </summary>
	public class WGRAPHBlock : WDBBlock, IWDBBlock
	{
		/// <summary>
		/// Header values are kept in stream order; Load and Save touch them in declaration order,
		/// with Width and Height fourth and fifth.
		/// </summary>
		private uint m_wgraphUnk1;
		private uint m_wgraphUnk2;
		private uint m_wgraphUnk3;
		private uint m_wgraphWidth;
		private uint m_wgraphHeight;
		private uint m_wgraphUnk4;
		private uint m_wgraphUnk5;
		private uint m_wgraphUnk6;
		
		/// <summary>
		/// Holds the count as last read or written; Save overwrites it from the collection's Count,
		/// so it never decides what gets written.
		/// </summary>
		private int m_wgraphNumEntriesA;
		private WGRAPHEntryACollection m_wgraphEntriesA;
		private int m_wgraphNumEntriesB;
		private WGRAPHEntryBCollection m_wgraphEntriesB;
		private int m_wgraphNumEntriesC;
		private WGRAPHEntryCCollection m_wgraphEntriesC;
		
		/// <summary>
		/// Passes a fixed value to the base constructor; every header value starts at zero and
		/// every list starts empty.
		/// </summary>
		public WGRAPHBlock() : base(0xA284D0B)
		{
			m_wgraphUnk1 = 0;
			m_wgraphUnk2 = 0;
			m_wgraphUnk3 = 0;
			m_wgraphWidth = 0;
			m_wgraphHeight = 0;
			m_wgraphUnk4 = 0;
			m_wgraphUnk5 = 0;
			m_wgraphUnk6 = 0;
			
			m_wgraphNumEntriesA = 0;
			m_wgraphEntriesA = new WGRAPHEntryACollection();
			m_wgraphNumEntriesB = 0;
			m_wgraphEntriesB = new WGRAPHEntryBCollection();
			m_wgraphNumEntriesC = 0;
			m_wgraphEntriesC = new WGRAPHEntryCCollection();
		}
		
		public uint Unk1
		{
			get { return m_wgraphUnk1; }
			set { m_wgraphUnk1 = value; }
		}
		
		public uint Unk2
		{
			get { return m_wgraphUnk2; }
			set { m_wgraphUnk2 = value; }
		}
		
		public uint Unk3
		{
			get { return m_wgraphUnk3; }
			set { m_wgraphUnk3 = value; }
		}
		
		public uint Width
		{
			get { return m_wgraphWidth; }
			set { m_wgraphWidth = value; }
		}
		
		public uint Height
		{
			get { return m_wgraphHeight; }
			set { m_wgraphHeight = value; }
		}
		
		public uint Unk4
		{
			get { return m_wgraphUnk4; }
			set { m_wgraphUnk4 = value; }
		}
		
		public uint Unk5
		{
			get { return m_wgraphUnk5; }
			set { m_wgraphUnk5 = value; }
		}
		
		public uint Unk6
		{
			get { return m_wgraphUnk6; }
			set { m_wgraphUnk6 = value; }
		}
		
		public WGRAPHEntryACollection EntriesA
		{
			get { return m_wgraphEntriesA; }
		}
		
		public WGRAPHEntryBCollection EntriesB
		{
			get { return m_wgraphEntriesB; }
		}
		
		public WGRAPHEntryCCollection EntriesC
		{
			get { return m_wgraphEntriesC; }
		}
		
		/// <summary>
		/// Base data is read first, then 32 bytes of header, then each list as an Int32 count
		/// followed by that many records: A records take 16 bytes, B records 4 and C records 20.
		/// For example, counts of 2, 1 and 0 consume 4 + 32 + 4 + 4 + 4 = 48 bytes after the
		/// header. A count of zero or less reads no records. Loaded entries are appended, so
		/// anything already in the collections stays ahead of them.
		/// </summary>
		public override void Load(BinaryReader br)
		{
			base.Load(br);
			m_wgraphUnk1 = br.ReadUInt32();
			m_wgraphUnk2 = br.ReadUInt32();
			m_wgraphUnk3 = br.ReadUInt32();
			m_wgraphWidth = br.ReadUInt32();
			m_wgraphHeight = br.ReadUInt32();
			m_wgraphUnk4 = br.ReadUInt32();
			m_wgraphUnk5 = br.ReadUInt32();
			m_wgraphUnk6 = br.ReadUInt32();
			
			int i;
			WGRAPHEntryA wa;
			// The count read from the stream is both stored and used as the loop bound.
			i = m_wgraphNumEntriesA = br.ReadInt32();
			for (int n = 0; n < i; n++){
				wa = new WGRAPHEntryA();
				wa.Load(br);
				m_wgraphEntriesA.Add(wa);
			}
			
			WGRAPHEntryB wb;
			i = m_wgraphNumEntriesB = br.ReadInt32();
			for (int n = 0; n < i; n++){
				wb = new WGRAPHEntryB();
				wb.Load(br);
				m_wgraphEntriesB.Add(wb);
			}
			
			WGRAPHEntryC wc;
			i = m_wgraphNumEntriesC = br.ReadInt32();
			for (int n = 0; n < i; n++){
				wc = new WGRAPHEntryC();
				wc.Load(br);
				m_wgraphEntriesC.Add(wc);
			}
		}
		
		/// <summary>
		/// Writes fields in exactly the order Load reads them, so a loaded block saves back to the
		/// same layout.
		/// </summary>
		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			bw.Write(m_wgraphUnk1);
			bw.Write(m_wgraphUnk2);
			bw.Write(m_wgraphUnk3);
			bw.Write(m_wgraphWidth);
			bw.Write(m_wgraphHeight);
			bw.Write(m_wgraphUnk4);
			bw.Write(m_wgraphUnk5);
			bw.Write(m_wgraphUnk6);
			
			// Trim collections to size
			m_wgraphEntriesA.TrimToSize();
			// Trimming shrinks only the backing capacity; no entry and no written byte changes.
			m_wgraphEntriesB.TrimToSize();
			m_wgraphEntriesC.TrimToSize();
			
			// Save a list
			m_wgraphNumEntriesA = m_wgraphEntriesA.Count;
			// The count is refreshed from the list just before writing, so entries added or
			// removed since Load are reflected in the prefix.
			bw.Write(m_wgraphNumEntriesA);
			for (int i = 0; i < m_wgraphEntriesA.Count; i++) m_wgraphEntriesA[i].Save(bw);
			
			// Save b list
			m_wgraphNumEntriesB = m_wgraphEntriesB.Count;
			bw.Write(m_wgraphNumEntriesB);
			for (int i = 0; i < m_wgraphEntriesB.Count; i++) m_wgraphEntriesB[i].Save(bw);
			
			// Save c list
			m_wgraphNumEntriesC = m_wgraphEntriesC.Count;
			bw.Write(m_wgraphNumEntriesC);
			for (int i = 0; i < m_wgraphEntriesC.Count; i++) m_wgraphEntriesC[i].Save(bw);
		}
	}
	
	/// <summary>
	/// Typed wrapper over CollectionBase, whose validation rejects null items on Add, Insert and
	/// the indexer setter, so Save never meets a null entry.
	/// </summary>
	public class WGRAPHEntryACollection : CollectionBase, ICloneable
	{
		/// <summary>
		/// Raised with null EventArgs after Add, Insert and Remove; replacing an item through the
		/// indexer does not raise it.
		/// </summary>
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;
		
		public WGRAPHEntryACollection()
		{
		}
		
		public WGRAPHEntryA this[int index] {
			get { return List[index] as WGRAPHEntryA; }
			set { List[index] = value; }
		}

		public int Add(WGRAPHEntryA item) {
			int index = List.Add(item);
			OnCountChanged();
			return index;
		}

		public bool Contains(WGRAPHEntryA item) {
			return List.Contains(item);
		}

		public int IndexOf(WGRAPHEntryA item) {
			return List.IndexOf(item);
		}

		public void Insert(int index, WGRAPHEntryA item) {
			List.Insert(index, item);
			OnCountChanged();
		}

		/// <summary>
		/// Removing an item that is not in the list makes the base collection throw before the
		/// event is raised.
		/// </summary>
		public void Remove(WGRAPHEntryA item) {
			List.Remove(item);
			OnCountChanged();
		}

		/// <summary>
		/// Sets the backing ArrayList capacity to the current count, releasing unused slots.
		/// </summary>
		public void TrimToSize() {
			this.InnerList.Capacity = this.InnerList.Count;
		}
		
		private void OnCountChanged()
		{
			if (CountChanged != null) CountChanged(this, null);
		}
		
		private void OnItemChanged()
		{
			if (ItemChanged != null) ItemChanged(this, null);
		}
		
		/// <summary>
		/// Makes a shallow copy: the new collection holds the same entry objects, so editing an
		/// entry through either collection changes both, and subscribers to this collection's
		/// events are not carried over.
		/// </summary>
		public object Clone()
		{
			WGRAPHEntryACollection c = new WGRAPHEntryACollection();
			for (int i = 0; i < List.Count; i++)
				c.Add(this[i]);
			return c;
		}
	}
	
	/// <summary>
	/// One 16-byte A record, stored as unsigned, float, float, unsigned.
	/// </summary>
	public class WGRAPHEntryA
	{
		private uint m_Unk1;
		private float m_Unk2;
		private float m_Unk3;
		private uint m_Unk4;
		
		public WGRAPHEntryA()
		{
			m_Unk1 = 0;
			m_Unk2 = 0;
			m_Unk3 = 0;
			m_Unk4 = 0;
		}
		
		public uint Unk1
		{
			get { return m_Unk1; }
			set { m_Unk1 = value; }
		}
		
		public float Unk2
		{
			get { return m_Unk2; }
			set { m_Unk2 = value; }
		}
		
		public float Unk3
		{
			get { return m_Unk3; }
			set { m_Unk3 = value; }
		}
		
		public uint Unk4
		{
			get { return m_Unk4; }
			set { m_Unk4 = value; }
		}
		
		/// <summary>
		/// Reads the four fields in the order Save writes them.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			m_Unk1 = br.ReadUInt32();
			m_Unk2 = br.ReadSingle();
			m_Unk3 = br.ReadSingle();
			m_Unk4 = br.ReadUInt32();
		}

		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_Unk1);
			bw.Write(m_Unk2);
			bw.Write(m_Unk3);
			bw.Write(m_Unk4);
		}
	}
	
	/// <summary>
	/// Same pattern as the A collection, holding B records.
	/// </summary>
	public class WGRAPHEntryBCollection : CollectionBase, ICloneable
	{
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;
		
		public WGRAPHEntryBCollection()
		{
		}
		
		public WGRAPHEntryB this[int index] {
			get { return List[index] as WGRAPHEntryB; }
			set { List[index] = value; }
		}

		public int Add(WGRAPHEntryB item) {
			int index = List.Add(item);
			OnCountChanged();
			return index;
		}

		public bool Contains(WGRAPHEntryB item) {
			return List.Contains(item);
		}

		public int IndexOf(WGRAPHEntryB item) {
			return List.IndexOf(item);
		}

		public void Insert(int index, WGRAPHEntryB item) {
			List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(WGRAPHEntryB item) {
			List.Remove(item);
			OnCountChanged();
		}

		public void TrimToSize() {
			this.InnerList.Capacity = this.InnerList.Count;
		}
		
		private void OnCountChanged()
		{
			if (CountChanged != null) CountChanged(this, null);
		}
		
		private void OnItemChanged()
		{
			if (ItemChanged != null) ItemChanged(this, null);
		}
		
		public object Clone()
		{
			WGRAPHEntryBCollection c = new WGRAPHEntryBCollection();
			for (int i = 0; i < List.Count; i++)
				c.Add(this[i]);
			return c;
		}
	}
	
	/// <summary>
	/// One 4-byte B record holding a single unsigned value.
	/// </summary>
	public class WGRAPHEntryB
	{
		private uint m_Unk1;
		
		public WGRAPHEntryB()
		{
			m_Unk1 = 0;
		}
		
		public uint Unk1
		{
			get { return m_Unk1; }
			set { m_Unk1 = value; }
		}
		
		internal void Load(BinaryReader br)
		{
			m_Unk1 = br.ReadUInt32();
		}

		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_Unk1);
		}
	}
	
	/// <summary>
	/// Same pattern as the A collection, holding C records.
	/// </summary>
	public class WGRAPHEntryCCollection : CollectionBase, ICloneable
	{
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;
		
		public WGRAPHEntryCCollection()
		{
		}
		
		public WGRAPHEntryC this[int index] {
			get { return List[index] as WGRAPHEntryC; }
			set { List[index] = value; }
		}

		public int Add(WGRAPHEntryC item) {
			int index = List.Add(item);
			OnCountChanged();
			return index;
		}

		public bool Contains(WGRAPHEntryC item) {
			return List.Contains(item);
		}

		public int IndexOf(WGRAPHEntryC item) {
			return List.IndexOf(item);
		}

		public void Insert(int index, WGRAPHEntryC item) {
			List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(WGRAPHEntryC item) {
			List.Remove(item);
			OnCountChanged();
		}

		public void TrimToSize() {
			this.InnerList.Capacity = this.InnerList.Count;
		}
		
		private void OnCountChanged()
		{
			if (CountChanged != null) CountChanged(this, null);
		}
		
		private void OnItemChanged()
		{
			if (ItemChanged != null) ItemChanged(this, null);
		}
		
		public object Clone()
		{
			WGRAPHEntryCCollection c = new WGRAPHEntryCCollection();
			for (int i = 0; i < List.Count; i++)
				c.Add(this[i]);
			return c;
		}
	}
	
	/// <summary>
	/// One 20-byte C record of five unsigned values, read and written in field order.
	/// </summary>
	public class WGRAPHEntryC
	{
		private uint m_Unk1;
		private uint m_Unk2;
		private uint m_Unk3;
		private uint m_Unk4;
		private uint m_Unk5;
		
		public WGRAPHEntryC()
		{
			m_Unk1 = 0;
			m_Unk2 = 0;
			m_Unk3 = 0;
			m_Unk4 = 0;
			m_Unk5 = 0;
		}
		
		public uint Unk1
		{
			get { return m_Unk1; }
			set { m_Unk1 = value; }
		}
		
		public uint Unk2
		{
			get { return m_Unk2; }
			set { m_Unk2 = value; }
		}
		
		public uint Unk3
		{
			get { return m_Unk3; }
			set { m_Unk3 = value; }
		}
		
		public uint Unk4
		{
			get { return m_Unk4; }
			set { m_Unk4 = value; }
		}
		
		public uint Unk5
		{
			get { return m_Unk5; }
			set { m_Unk5 = value; }
		}
		
		internal void Load(BinaryReader br)
		{
			m_Unk1 = br.ReadUInt32();
			m_Unk2 = br.ReadUInt32();
			m_Unk3 = br.ReadUInt32();
			m_Unk4 = br.ReadUInt32();
			m_Unk5 = br.ReadUInt32();
		}

		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_Unk1);
			bw.Write(m_Unk2);
			bw.Write(m_Unk3);
			bw.Write(m_Unk4);
			bw.Write(m_Unk5);
		}
	}

	#endregion
}

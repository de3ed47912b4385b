/*
 * Reads and writes a block that follows the base WDBBlock data with an Int32 count and that many
 * 12-byte records, each two unsigned values and one signed value. Load appends the records to a
 * typed collection that raises CountChanged on Add, Insert and Remove. Save writes the
 * collection's current Count rather than the count last read, so edits made through Entries are
 * reflected on output.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;

namespace RalroNo.Types.TS2.WorldDB
{
	#region WLL
	/// <summary>
	/// Description of WLL.
	/// </summary>
	public class WLLBlock : WDBBlock, IWDBBlock
	{
		private int m_wllNumEntries;
		private WLLEntryCollection m_wllEntries;
		
		public WLLBlock() : base(0x8A84D7B0)
		{
			m_wllNumEntries = 0;
			m_wllEntries = new WLLEntryCollection();
		}
		
		public WLLEntryCollection Entries
		{
			get { return m_wllEntries; }
		}
		
		/// <summary>
		/// A count of 3 consumes 4 + 3 × 12 = 40 bytes after the base data, while zero or a
		/// negative count reads nothing. Existing entries are kept ahead of the loaded ones.
		/// </summary>
		public override void Load(BinaryReader br)
		{
			base.Load(br);
			
			m_wllNumEntries = br.ReadInt32();
			int i = m_wllNumEntries;
			for (int n = 0; n < i; n++){
				WLLEntry wll = new WLLEntry();
				wll.Load(br);
				m_wllEntries.Add(wll);
			}
		}
		
		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			
			// Trim collections to size
			m_wllEntries.TrimToSize();
			// The count is taken from the list just before writing, so the prefix always matches
			// the records that follow.
			m_wllNumEntries = m_wllEntries.Count;
			
			bw.Write(m_wllNumEntries);
			for (int i = 0; i < m_wllEntries.Count; i++) m_wllEntries[i].Save(bw);
		}
	}
	
	public class WLLEntryCollection : CollectionBase, ICloneable
	{
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;
		
		public WLLEntryCollection()
		{
		}
		
		public WLLEntry this[int index] {
			get { return List[index] as WLLEntry; }
			set { List[index] = value; }
		}

		public int Add(WLLEntry item) {
			int index = List.Add(item);
			OnCountChanged();
			return index;
		}

		public bool Contains(WLLEntry item) {
			return List.Contains(item);
		}

		public int IndexOf(WLLEntry item) {
			return List.IndexOf(item);
		}

		public void Insert(int index, WLLEntry item) {
			List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(WLLEntry item) {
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
		
		/// <summary>
		/// Makes a shallow copy that shares the entry objects; event subscribers are not copied.
		/// </summary>
		public object Clone()
		{
			WLLEntryCollection c = new WLLEntryCollection();
			for (int i = 0; i < List.Count; i++)
				c.Add(this[i]);
			return c;
		}
	}
	
	public class WLLEntry
	{
		private uint m_Unk1;
		private uint m_Unk2;
		private int m_Unk3;
		
		public WLLEntry()
		{
			m_Unk1 = 0;
			m_Unk2 = 0;
			m_Unk3 = 0;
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
		
		public int Unk3
		{
			get { return m_Unk3; }
			set { m_Unk3 = value; }
		}
		
		/// <summary>
		/// Field order must match Save: unsigned, unsigned, signed.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			m_Unk1 = br.ReadUInt32();
			m_Unk2 = br.ReadUInt32();
			m_Unk3 = br.ReadInt32();
		}

		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_Unk1);
			bw.Write(m_Unk2);
			bw.Write(m_Unk3);
		}
	}

	#endregion
}
